namespace TVAMS {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("_TVAMS_IxneVio20DataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class _TVAMS_IxneVio20DataSet : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "_TVAMS_IxneVio20DataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/_TVAMS_IxneVio20DataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableAdType = new AdTypeDataTable();
            base.Tables.Add(this.tableAdType);
            this.tableAdType_Price = new AdType_PriceDataTable();
            base.Tables.Add(this.tableAdType_Price);
            this.tableAdTypeGroup = new AdTypeGroupDataTable();
            base.Tables.Add(this.tableAdTypeGroup);
            this.tableAppUser = new AppUserDataTable();
            base.Tables.Add(this.tableAppUser);
            this.tableAppUser_Group = new AppUser_GroupDataTable();
            base.Tables.Add(this.tableAppUser_Group);
            this.tableAudit = new AuditDataTable();
            base.Tables.Add(this.tableAudit);
            this.tableBlock = new BlockDataTable();
            base.Tables.Add(this.tableBlock);
            this.tableBlockGroup = new BlockGroupDataTable();
            base.Tables.Add(this.tableBlockGroup);
            this.tableBlockNames = new BlockNamesDataTable();
            base.Tables.Add(this.tableBlockNames);
            this.tableBookScheduler = new BookSchedulerDataTable();
            base.Tables.Add(this.tableBookScheduler);
            this.tableChanel = new ChanelDataTable();
            base.Tables.Add(this.tableChanel);
            this.tableCNPSNO = new CNPSNODataTable();
            base.Tables.Add(this.tableCNPSNO);
            this.tableConfiguration = new ConfigurationDataTable();
            base.Tables.Add(this.tableConfiguration);
            this.tableContract = new ContractDataTable();
            base.Tables.Add(this.tableContract);
            this.tableContractSection = new ContractSectionDataTable();
            base.Tables.Add(this.tableContractSection);
            this.tableContractType = new ContractTypeDataTable();
            base.Tables.Add(this.tableContractType);
            this.tableCustomer = new CustomerDataTable();
            base.Tables.Add(this.tableCustomer);
            this.tableCustomerGroup = new CustomerGroupDataTable();
            base.Tables.Add(this.tableCustomerGroup);
            this.tableDailySchedule = new DailyScheduleDataTable();
            base.Tables.Add(this.tableDailySchedule);
            this.tableDaySession = new DaySessionDataTable();
            base.Tables.Add(this.tableDaySession);
            this.tableEmployee = new EmployeeDataTable();
            base.Tables.Add(this.tableEmployee);
            this.tableGroup = new GroupDataTable();
            base.Tables.Add(this.tableGroup);
            this.tableGroup_AppUser = new Group_AppUserDataTable();
            base.Tables.Add(this.tableGroup_AppUser);
            this.tableGRP = new GRPDataTable();
            base.Tables.Add(this.tableGRP);
            this.tableJobCode = new JobCodeDataTable();
            base.Tables.Add(this.tableJobCode);
            this.tablePaymentTerm = new PaymentTermDataTable();
            base.Tables.Add(this.tablePaymentTerm);
            this.tablePermission = new PermissionDataTable();
            base.Tables.Add(this.tablePermission);
            this.tablePrice = new PriceDataTable();
            base.Tables.Add(this.tablePrice);
            this.tablePriceDetail = new PriceDetailDataTable();
            base.Tables.Add(this.tablePriceDetail);
            this.tablePriorityPolicy = new PriorityPolicyDataTable();
            base.Tables.Add(this.tablePriorityPolicy);
            this.tablePriorityPolicyDetail = new PriorityPolicyDetailDataTable();
            base.Tables.Add(this.tablePriorityPolicyDetail);
            this.tableProduct = new ProductDataTable();
            base.Tables.Add(this.tableProduct);
            this.tableProductCategory = new ProductCategoryDataTable();
            base.Tables.Add(this.tableProductCategory);
            this.tableProgram = new ProgramDataTable();
            base.Tables.Add(this.tableProgram);
            this.tablePromotion = new PromotionDataTable();
            base.Tables.Add(this.tablePromotion);
            this.tablePromotion_Block = new Promotion_BlockDataTable();
            base.Tables.Add(this.tablePromotion_Block);
            this.tablePromotion_Contract = new Promotion_ContractDataTable();
            base.Tables.Add(this.tablePromotion_Contract);
            this.tablePromotion_ContractSection = new Promotion_ContractSectionDataTable();
            base.Tables.Add(this.tablePromotion_ContractSection);
            this.tablePromotion_Customer = new Promotion_CustomerDataTable();
            base.Tables.Add(this.tablePromotion_Customer);
            this.tablePromotion_Program = new Promotion_ProgramDataTable();
            base.Tables.Add(this.tablePromotion_Program);
            this.tableQuota = new QuotaDataTable();
            base.Tables.Add(this.tableQuota);
            this.tableResource = new ResourceDataTable();
            base.Tables.Add(this.tableResource);
            this.tableSlot = new SlotDataTable();
            base.Tables.Add(this.tableSlot);
            this.tableSpot = new SpotDataTable();
            base.Tables.Add(this.tableSpot);
            this.tableStdDuration = new StdDurationDataTable();
            base.Tables.Add(this.tableStdDuration);
            this.tableSubBlock = new SubBlockDataTable();
            base.Tables.Add(this.tableSubBlock);
            this.tableTape = new TapeDataTable();
            base.Tables.Add(this.tableTape);
            this.tableTape_Customer = new Tape_CustomerDataTable();
            base.Tables.Add(this.tableTape_Customer);
            this.tableUser_Group = new User_GroupDataTable();
            base.Tables.Add(this.tableUser_Group);
            this.tablevwBlock = new vwBlockDataTable();
            base.Tables.Add(this.tablevwBlock);
            this.tablevwBlock_ACC = new vwBlock_ACCDataTable();
            base.Tables.Add(this.tablevwBlock_ACC);
            this.tablevwBooking = new vwBookingDataTable();
            base.Tables.Add(this.tablevwBooking);
            this.tablevwContract = new vwContractDataTable();
            base.Tables.Add(this.tablevwContract);
            this.tablevwSpot = new vwSpotDataTable();
            base.Tables.Add(this.tablevwSpot);
            this.tablevwTape = new vwTapeDataTable();
            base.Tables.Add(this.tablevwTape);
            this.tableGetFinaceReportPer = new GetFinaceReportPerDataTable();
            base.Tables.Add(this.tableGetFinaceReportPer);
            this.relationFKAdType_Pri11206 = new global::System.Data.DataRelation("FKAdType_Pri11206", new global::System.Data.DataColumn[] {
                        this.tablePrice.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAdType_Price.PriceIDColumn}, false);
            this.Relations.Add(this.relationFKAdType_Pri11206);
            this.relationFKAdType_Pri494900 = new global::System.Data.DataRelation("FKAdType_Pri494900", new global::System.Data.DataColumn[] {
                        this.tableAdType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAdType_Price.AdTypeIDColumn}, false);
            this.Relations.Add(this.relationFKAdType_Pri494900);
            this.relationFK_AppUser_Employee = new global::System.Data.DataRelation("FK_AppUser_Employee", new global::System.Data.DataColumn[] {
                        this.tableEmployee.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAppUser.EmployeeIDColumn}, false);
            this.Relations.Add(this.relationFK_AppUser_Employee);
            this.relationFKAppUser_Gr121960 = new global::System.Data.DataRelation("FKAppUser_Gr121960", new global::System.Data.DataColumn[] {
                        this.tableAppUser.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAppUser_Group.AppUserIDColumn}, false);
            this.Relations.Add(this.relationFKAppUser_Gr121960);
            this.relationFKAppUser_Gr732721 = new global::System.Data.DataRelation("FKAppUser_Gr732721", new global::System.Data.DataColumn[] {
                        this.tableGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAppUser_Group.GroupIDColumn}, false);
            this.Relations.Add(this.relationFKAppUser_Gr732721);
            this.relationFKAudit10688 = new global::System.Data.DataRelation("FKAudit10688", new global::System.Data.DataColumn[] {
                        this.tableResource.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableAudit.ResourceIDColumn}, false);
            this.Relations.Add(this.relationFKAudit10688);
            this.relationFKBlock123335 = new global::System.Data.DataRelation("FKBlock123335", new global::System.Data.DataColumn[] {
                        this.tablePriorityPolicy.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBlock.PriorityPolicyIDColumn}, false);
            this.Relations.Add(this.relationFKBlock123335);
            this.relationFKBlock257480 = new global::System.Data.DataRelation("FKBlock257480", new global::System.Data.DataColumn[] {
                        this.tablePrice.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBlock.PriceIDColumn}, false);
            this.Relations.Add(this.relationFKBlock257480);
            this.relationFKBlock265848 = new global::System.Data.DataRelation("FKBlock265848", new global::System.Data.DataColumn[] {
                        this.tableDaySession.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBlock.DaySessionIDColumn}, false);
            this.Relations.Add(this.relationFKBlock265848);
            this.relationFKBlock891884 = new global::System.Data.DataRelation("FKBlock891884", new global::System.Data.DataColumn[] {
                        this.tableBlockGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBlock.BlockGroupIDColumn}, false);
            this.Relations.Add(this.relationFKBlock891884);
            this.relationFK_BlockNames_Block = new global::System.Data.DataRelation("FK_BlockNames_Block", new global::System.Data.DataColumn[] {
                        this.tableBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBlockNames.BlockIDColumn}, false);
            this.Relations.Add(this.relationFK_BlockNames_Block);
            this.relationFK_BookScheduler_AppUser = new global::System.Data.DataRelation("FK_BookScheduler_AppUser", new global::System.Data.DataColumn[] {
                        this.tableAppUser.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBookScheduler.UserIDColumn}, false);
            this.Relations.Add(this.relationFK_BookScheduler_AppUser);
            this.relationFKBookSchedu166026 = new global::System.Data.DataRelation("FKBookSchedu166026", new global::System.Data.DataColumn[] {
                        this.tableChanel.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBookScheduler.ChanelIDColumn}, false);
            this.Relations.Add(this.relationFKBookSchedu166026);
            this.relationFKBookSchedu486416 = new global::System.Data.DataRelation("FKBookSchedu486416", new global::System.Data.DataColumn[] {
                        this.tableContractSection.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBookScheduler.ContractSectionIDColumn}, false);
            this.Relations.Add(this.relationFKBookSchedu486416);
            this.relationFKBookSchedu597969 = new global::System.Data.DataRelation("FKBookSchedu597969", new global::System.Data.DataColumn[] {
                        this.tableJobCode.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBookScheduler.JobCodeIDColumn}, false);
            this.Relations.Add(this.relationFKBookSchedu597969);
            this.relationFKBookSchedu997879 = new global::System.Data.DataRelation("FKBookSchedu997879", new global::System.Data.DataColumn[] {
                        this.tableContract.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableBookScheduler.ContractIDColumn}, false);
            this.Relations.Add(this.relationFKBookSchedu997879);
            this.relationFKContract194167 = new global::System.Data.DataRelation("FKContract194167", new global::System.Data.DataColumn[] {
                        this.tableBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContract.BlockIDColumn}, false);
            this.Relations.Add(this.relationFKContract194167);
            this.relationFKContract42076 = new global::System.Data.DataRelation("FKContract42076", new global::System.Data.DataColumn[] {
                        this.tableContractType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContract.ContractTypeIDColumn}, false);
            this.Relations.Add(this.relationFKContract42076);
            this.relationFKContract657821 = new global::System.Data.DataRelation("FKContract657821", new global::System.Data.DataColumn[] {
                        this.tableEmployee.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContract.EmployeeIDColumn}, false);
            this.Relations.Add(this.relationFKContract657821);
            this.relationFKContract799016 = new global::System.Data.DataRelation("FKContract799016", new global::System.Data.DataColumn[] {
                        this.tableCustomer.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContract.CustomerIDColumn}, false);
            this.Relations.Add(this.relationFKContract799016);
            this.relationFKContractSe821146 = new global::System.Data.DataRelation("FKContractSe821146", new global::System.Data.DataColumn[] {
                        this.tableContractType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContractSection.ContractTypeIDColumn}, false);
            this.Relations.Add(this.relationFKContractSe821146);
            this.relationFKContractSe991560 = new global::System.Data.DataRelation("FKContractSe991560", new global::System.Data.DataColumn[] {
                        this.tableContract.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContractSection.ContractIDColumn}, false);
            this.Relations.Add(this.relationFKContractSe991560);
            this.relationFKContractTy112660 = new global::System.Data.DataRelation("FKContractTy112660", new global::System.Data.DataColumn[] {
                        this.tableContractSection.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableContractType.ContractSectionIDColumn}, false);
            this.Relations.Add(this.relationFKContractTy112660);
            this.relationFK_Customer_CustomerGroup = new global::System.Data.DataRelation("FK_Customer_CustomerGroup", new global::System.Data.DataColumn[] {
                        this.tableCustomerGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCustomer.CustomerGroupIDColumn}, false);
            this.Relations.Add(this.relationFK_Customer_CustomerGroup);
            this.relationFKDailySched906836 = new global::System.Data.DataRelation("FKDailySched906836", new global::System.Data.DataColumn[] {
                        this.tableChanel.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableDailySchedule.ChanelIDColumn}, false);
            this.Relations.Add(this.relationFKDailySched906836);
            this.relationFKGroup_AppU485594 = new global::System.Data.DataRelation("FKGroup_AppU485594", new global::System.Data.DataColumn[] {
                        this.tableAppUser.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroup_AppUser.AppUserIDColumn}, false);
            this.Relations.Add(this.relationFKGroup_AppU485594);
            this.relationFKGroup_AppU875234 = new global::System.Data.DataRelation("FKGroup_AppU875234", new global::System.Data.DataColumn[] {
                        this.tableGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGroup_AppUser.GroupIDColumn}, false);
            this.Relations.Add(this.relationFKGroup_AppU875234);
            this.relationFK_GRP_ContractSection = new global::System.Data.DataRelation("FK_GRP_ContractSection", new global::System.Data.DataColumn[] {
                        this.tableContractSection.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGRP.ContractSectionIDColumn}, false);
            this.Relations.Add(this.relationFK_GRP_ContractSection);
            this.relationFK_GRP_Tape = new global::System.Data.DataRelation("FK_GRP_Tape", new global::System.Data.DataColumn[] {
                        this.tableTape.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableGRP.TapeIDColumn}, false);
            this.Relations.Add(this.relationFK_GRP_Tape);
            this.relationFK_PAYMENTT_PAID_BY_CONTRACT = new global::System.Data.DataRelation("FK_PAYMENTT_PAID_BY_CONTRACT", new global::System.Data.DataColumn[] {
                        this.tableContractSection.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePaymentTerm.SectionIDColumn}, false);
            this.Relations.Add(this.relationFK_PAYMENTT_PAID_BY_CONTRACT);
            this.relationFKPermission244856 = new global::System.Data.DataRelation("FKPermission244856", new global::System.Data.DataColumn[] {
                        this.tableResource.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePermission.ResourceIDColumn}, false);
            this.Relations.Add(this.relationFKPermission244856);
            this.relationFKPermission399752 = new global::System.Data.DataRelation("FKPermission399752", new global::System.Data.DataColumn[] {
                        this.tableAppUser.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePermission.AppUserIDColumn}, false);
            this.Relations.Add(this.relationFKPermission399752);
            this.relationFKPermission961076 = new global::System.Data.DataRelation("FKPermission961076", new global::System.Data.DataColumn[] {
                        this.tableGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePermission.GroupIDColumn}, false);
            this.Relations.Add(this.relationFKPermission961076);
            this.relationFKPriceDetai305359 = new global::System.Data.DataRelation("FKPriceDetai305359", new global::System.Data.DataColumn[] {
                        this.tableAdType_Price.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePriceDetail.AdType_PriceIDColumn}, false);
            this.Relations.Add(this.relationFKPriceDetai305359);
            this.relationFKPriorityPo240182 = new global::System.Data.DataRelation("FKPriorityPo240182", new global::System.Data.DataColumn[] {
                        this.tablePriorityPolicy.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePriorityPolicyDetail.PriorityPolicyIDColumn}, false);
            this.Relations.Add(this.relationFKPriorityPo240182);
            this.relationFKProduct950424 = new global::System.Data.DataRelation("FKProduct950424", new global::System.Data.DataColumn[] {
                        this.tableProductCategory.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableProduct.ProductCategoryIDColumn}, false);
            this.Relations.Add(this.relationFKProduct950424);
            this.relationFK_Promotion_Block = new global::System.Data.DataRelation("FK_Promotion_Block", new global::System.Data.DataColumn[] {
                        this.tableBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion.BlockIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Block);
            this.relationFK_Promotion_Contract = new global::System.Data.DataRelation("FK_Promotion_Contract", new global::System.Data.DataColumn[] {
                        this.tableContract.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion.ContractIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Contract);
            this.relationFK_Promotion_ContractSection = new global::System.Data.DataRelation("FK_Promotion_ContractSection", new global::System.Data.DataColumn[] {
                        this.tableContractSection.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion.SectionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_ContractSection);
            this.relationFK_Promotion_Customer = new global::System.Data.DataRelation("FK_Promotion_Customer", new global::System.Data.DataColumn[] {
                        this.tableCustomer.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion.CustomerIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Customer);
            this.relationFK_Promotion_Program = new global::System.Data.DataRelation("FK_Promotion_Program", new global::System.Data.DataColumn[] {
                        this.tableProgram.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion.ProgramIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Program);
            this.relationFK_Promotion_Block_Block = new global::System.Data.DataRelation("FK_Promotion_Block_Block", new global::System.Data.DataColumn[] {
                        this.tableBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Block.BlockIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Block_Block);
            this.relationFK_Promotion_Block_Promotion = new global::System.Data.DataRelation("FK_Promotion_Block_Promotion", new global::System.Data.DataColumn[] {
                        this.tablePromotion.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Block.PromotionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Block_Promotion);
            this.relationFK_Promotion_Contract_Contract = new global::System.Data.DataRelation("FK_Promotion_Contract_Contract", new global::System.Data.DataColumn[] {
                        this.tableContract.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Contract.ContractIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Contract_Contract);
            this.relationFK_Promotion_Contract_Promotion = new global::System.Data.DataRelation("FK_Promotion_Contract_Promotion", new global::System.Data.DataColumn[] {
                        this.tablePromotion.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Contract.PromotionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Contract_Promotion);
            this.relationFK_Promotion_ContractSection_ContractSection = new global::System.Data.DataRelation("FK_Promotion_ContractSection_ContractSection", new global::System.Data.DataColumn[] {
                        this.tableContractSection.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_ContractSection.ContractSectionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_ContractSection_ContractSection);
            this.relationFK_Promotion_ContractSection_Promotion = new global::System.Data.DataRelation("FK_Promotion_ContractSection_Promotion", new global::System.Data.DataColumn[] {
                        this.tablePromotion.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_ContractSection.PromotionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_ContractSection_Promotion);
            this.relationFK_Promotion_Customer_Customer = new global::System.Data.DataRelation("FK_Promotion_Customer_Customer", new global::System.Data.DataColumn[] {
                        this.tableCustomer.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Customer.CustomerIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Customer_Customer);
            this.relationFK_Promotion_Customer_Promotion = new global::System.Data.DataRelation("FK_Promotion_Customer_Promotion", new global::System.Data.DataColumn[] {
                        this.tablePromotion.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Customer.PromotionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Customer_Promotion);
            this.relationFK_Promotion_Program_Program = new global::System.Data.DataRelation("FK_Promotion_Program_Program", new global::System.Data.DataColumn[] {
                        this.tableProgram.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Program.ProgramIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Program_Program);
            this.relationFK_Promotion_Program_Promotion = new global::System.Data.DataRelation("FK_Promotion_Program_Promotion", new global::System.Data.DataColumn[] {
                        this.tablePromotion.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePromotion_Program.PromotionIDColumn}, false);
            this.Relations.Add(this.relationFK_Promotion_Program_Promotion);
            this.relationFKQuota504147 = new global::System.Data.DataRelation("FKQuota504147", new global::System.Data.DataColumn[] {
                        this.tableCustomer.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableQuota.CustomerIDColumn}, false);
            this.Relations.Add(this.relationFKQuota504147);
            this.relationFKQuota899297 = new global::System.Data.DataRelation("FKQuota899297", new global::System.Data.DataColumn[] {
                        this.tableBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableQuota.BlockIDColumn}, false);
            this.Relations.Add(this.relationFKQuota899297);
            this.relationFK_Slot_Program = new global::System.Data.DataRelation("FK_Slot_Program", new global::System.Data.DataColumn[] {
                        this.tableProgram.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSlot.ProgramIDColumn}, false);
            this.Relations.Add(this.relationFK_Slot_Program);
            this.relationFKSlot557755 = new global::System.Data.DataRelation("FKSlot557755", new global::System.Data.DataColumn[] {
                        this.tablePrice.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSlot.PriceIDColumn}, false);
            this.Relations.Add(this.relationFKSlot557755);
            this.relationFKSlot823059 = new global::System.Data.DataRelation("FKSlot823059", new global::System.Data.DataColumn[] {
                        this.tablePriorityPolicy.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSlot.PriorityPolicyIDColumn}, false);
            this.Relations.Add(this.relationFKSlot823059);
            this.relationFKSlot955742 = new global::System.Data.DataRelation("FKSlot955742", new global::System.Data.DataColumn[] {
                        this.tableSubBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSlot.SubBlockIDColumn}, false);
            this.Relations.Add(this.relationFKSlot955742);
            this.relationFKSpot422526 = new global::System.Data.DataRelation("FKSpot422526", new global::System.Data.DataColumn[] {
                        this.tableSlot.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpot.SlotIDColumn}, false);
            this.Relations.Add(this.relationFKSpot422526);
            this.relationFKSpot806040 = new global::System.Data.DataRelation("FKSpot806040", new global::System.Data.DataColumn[] {
                        this.tableBookScheduler.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSpot.BookScheudlerIDColumn}, false);
            this.Relations.Add(this.relationFKSpot806040);
            this.relationFKSubBlock449457 = new global::System.Data.DataRelation("FKSubBlock449457", new global::System.Data.DataColumn[] {
                        this.tableBlock.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSubBlock.BlockIDColumn}, false);
            this.Relations.Add(this.relationFKSubBlock449457);
            this.relationFKSubBlock620965 = new global::System.Data.DataRelation("FKSubBlock620965", new global::System.Data.DataColumn[] {
                        this.tablePriorityPolicy.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSubBlock.PriorityPolicyIDColumn}, false);
            this.Relations.Add(this.relationFKSubBlock620965);
            this.relationFKSubBlock969809 = new global::System.Data.DataRelation("FKSubBlock969809", new global::System.Data.DataColumn[] {
                        this.tablePrice.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableSubBlock.PriceIDColumn}, false);
            this.Relations.Add(this.relationFKSubBlock969809);
            this.relationFK_Tape_AppUser = new global::System.Data.DataRelation("FK_Tape_AppUser", new global::System.Data.DataColumn[] {
                        this.tableAppUser.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTape.UserIDColumn}, false);
            this.Relations.Add(this.relationFK_Tape_AppUser);
            this.relationFK_Tape_Customer = new global::System.Data.DataRelation("FK_Tape_Customer", new global::System.Data.DataColumn[] {
                        this.tableCustomer.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTape.CustomerIDColumn}, false);
            this.Relations.Add(this.relationFK_Tape_Customer);
            this.relationFKTape492666 = new global::System.Data.DataRelation("FKTape492666", new global::System.Data.DataColumn[] {
                        this.tableAdType.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTape.AddTypeIDColumn}, false);
            this.Relations.Add(this.relationFKTape492666);
            this.relationFKTape51243 = new global::System.Data.DataRelation("FKTape51243", new global::System.Data.DataColumn[] {
                        this.tableProduct.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTape.ProductIDColumn}, false);
            this.Relations.Add(this.relationFKTape51243);
            this.relationFK_Tape_Customer_Customer = new global::System.Data.DataRelation("FK_Tape_Customer_Customer", new global::System.Data.DataColumn[] {
                        this.tableCustomer.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTape_Customer.CustomerIDColumn}, false);
            this.Relations.Add(this.relationFK_Tape_Customer_Customer);
            this.relationFK_Tape_Customer_Tape = new global::System.Data.DataRelation("FK_Tape_Customer_Tape", new global::System.Data.DataColumn[] {
                        this.tableTape.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTape_Customer.TapeIDColumn}, false);
            this.Relations.Add(this.relationFK_Tape_Customer_Tape);
            this.relationFKUser_Group785362 = new global::System.Data.DataRelation("FKUser_Group785362", new global::System.Data.DataColumn[] {
                        this.tableGroup.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableUser_Group.GroupIDColumn}, false);
            this.Relations.Add(this.relationFKUser_Group785362);
        }
    }
}
#pragma warning restore 1591
