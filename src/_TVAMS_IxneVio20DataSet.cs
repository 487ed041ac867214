/*
 * Restores and describes this typed data set's XML form when it is serialized through the
 * XmlSerializable path. ReadXmlSerializable has two branches. If the incoming XML carries its own
 * schema, it loads the XML into a plain DataSet, wraps each recognised table in its typed table
 * class, copies the set-level settings, and merges the rows in. Otherwise it reads straight into
 * the existing typed tables. GetSchemaSerializable round-trips the current schema through memory,
 * and both read branches end with InitVars so the typed table fields point at whatever tables now
 * exist.
 */
namespace TVAMS {
    public partial class _TVAMS_IxneVio20DataSet : global::System.Data.DataSet {

        /// <summary>
        /// Rebuilds the typed set from XML written with or without an embedded schema; the mode
        /// read from the reader decides which branch runs, and both branches must finish by calling
        /// InitVars.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            // IncludeSchema means the stream's own schema defines the tables, so the existing
            // structure is discarded and rebuilt from it rather than trusted to match.
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset clears the current tables and relations first, so the Add calls below
                // start from an empty collection and do not collide with tables of the same name.
                this.Reset();
                // A plain, untyped DataSet reads both schema and data without needing the typed
                // classes, and acts as the source for every typed wrapper and for the later Merge.
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                // Each known table name is looked up on its own; a name absent from the XML is
                // skipped, so the rebuilt set holds only the tables the stream defined.
                if ((ds.Tables["AdType"] != null)) {
                    // The typed table is built from the untyped one and added to base.Tables; the
                    // order of these Add calls sets the order of the rebuilt table collection.
                    base.Tables.Add(new AdTypeDataTable(ds.Tables["AdType"]));
                }
                if ((ds.Tables["AdType_Price"] != null)) {
                    base.Tables.Add(new AdType_PriceDataTable(ds.Tables["AdType_Price"]));
                }
                if ((ds.Tables["AdTypeGroup"] != null)) {
                    base.Tables.Add(new AdTypeGroupDataTable(ds.Tables["AdTypeGroup"]));
                }
                if ((ds.Tables["AppUser"] != null)) {
                    base.Tables.Add(new AppUserDataTable(ds.Tables["AppUser"]));
                }
                if ((ds.Tables["AppUser_Group"] != null)) {
                    base.Tables.Add(new AppUser_GroupDataTable(ds.Tables["AppUser_Group"]));
                }
                if ((ds.Tables["Audit"] != null)) {
                    base.Tables.Add(new AuditDataTable(ds.Tables["Audit"]));
                }
                if ((ds.Tables["Block"] != null)) {
                    base.Tables.Add(new BlockDataTable(ds.Tables["Block"]));
                }
                if ((ds.Tables["BlockGroup"] != null)) {
                    base.Tables.Add(new BlockGroupDataTable(ds.Tables["BlockGroup"]));
                }
                if ((ds.Tables["BlockNames"] != null)) {
                    base.Tables.Add(new BlockNamesDataTable(ds.Tables["BlockNames"]));
                }
                if ((ds.Tables["BookScheduler"] != null)) {
                    base.Tables.Add(new BookSchedulerDataTable(ds.Tables["BookScheduler"]));
                }
                // Lookups use the names exactly as spelled here, such as Chanel and CNPSNO, so a
                // table in the XML under a different name is not wrapped by this chain.
                if ((ds.Tables["Chanel"] != null)) {
                    base.Tables.Add(new ChanelDataTable(ds.Tables["Chanel"]));
                }
                if ((ds.Tables["CNPSNO"] != null)) {
                    base.Tables.Add(new CNPSNODataTable(ds.Tables["CNPSNO"]));
                }
                if ((ds.Tables["Configuration"] != null)) {
                    base.Tables.Add(new ConfigurationDataTable(ds.Tables["Configuration"]));
                }
                if ((ds.Tables["Contract"] != null)) {
                    base.Tables.Add(new ContractDataTable(ds.Tables["Contract"]));
                }
                if ((ds.Tables["ContractSection"] != null)) {
                    base.Tables.Add(new ContractSectionDataTable(ds.Tables["ContractSection"]));
                }
                if ((ds.Tables["ContractType"] != null)) {
                    base.Tables.Add(new ContractTypeDataTable(ds.Tables["ContractType"]));
                }
                if ((ds.Tables["Customer"] != null)) {
                    base.Tables.Add(new CustomerDataTable(ds.Tables["Customer"]));
                }
                if ((ds.Tables["CustomerGroup"] != null)) {
                    base.Tables.Add(new CustomerGroupDataTable(ds.Tables["CustomerGroup"]));
                }
                if ((ds.Tables["DailySchedule"] != null)) {
                    base.Tables.Add(new DailyScheduleDataTable(ds.Tables["DailySchedule"]));
                }
                if ((ds.Tables["DaySession"] != null)) {
                    base.Tables.Add(new DaySessionDataTable(ds.Tables["DaySession"]));
                }
                if ((ds.Tables["Employee"] != null)) {
                    base.Tables.Add(new EmployeeDataTable(ds.Tables["Employee"]));
                }
                if ((ds.Tables["Group"] != null)) {
                    base.Tables.Add(new GroupDataTable(ds.Tables["Group"]));
                }
                if ((ds.Tables["Group_AppUser"] != null)) {
                    base.Tables.Add(new Group_AppUserDataTable(ds.Tables["Group_AppUser"]));
                }
                if ((ds.Tables["GRP"] != null)) {
                    base.Tables.Add(new GRPDataTable(ds.Tables["GRP"]));
                }
                if ((ds.Tables["JobCode"] != null)) {
                    base.Tables.Add(new JobCodeDataTable(ds.Tables["JobCode"]));
                }
                if ((ds.Tables["PaymentTerm"] != null)) {
                    base.Tables.Add(new PaymentTermDataTable(ds.Tables["PaymentTerm"]));
                }
                if ((ds.Tables["Permission"] != null)) {
                    base.Tables.Add(new PermissionDataTable(ds.Tables["Permission"]));
                }
                if ((ds.Tables["Price"] != null)) {
                    base.Tables.Add(new PriceDataTable(ds.Tables["Price"]));
                }
                if ((ds.Tables["PriceDetail"] != null)) {
                    base.Tables.Add(new PriceDetailDataTable(ds.Tables["PriceDetail"]));
                }
                if ((ds.Tables["PriorityPolicy"] != null)) {
                    base.Tables.Add(new PriorityPolicyDataTable(ds.Tables["PriorityPolicy"]));
                }
                if ((ds.Tables["PriorityPolicyDetail"] != null)) {
                    base.Tables.Add(new PriorityPolicyDetailDataTable(ds.Tables["PriorityPolicyDetail"]));
                }
                if ((ds.Tables["Product"] != null)) {
                    base.Tables.Add(new ProductDataTable(ds.Tables["Product"]));
                }
                if ((ds.Tables["ProductCategory"] != null)) {
                    base.Tables.Add(new ProductCategoryDataTable(ds.Tables["ProductCategory"]));
                }
                if ((ds.Tables["Program"] != null)) {
                    base.Tables.Add(new ProgramDataTable(ds.Tables["Program"]));
                }
                if ((ds.Tables["Promotion"] != null)) {
                    base.Tables.Add(new PromotionDataTable(ds.Tables["Promotion"]));
                }
                if ((ds.Tables["Promotion_Block"] != null)) {
                    base.Tables.Add(new Promotion_BlockDataTable(ds.Tables["Promotion_Block"]));
                }
                if ((ds.Tables["Promotion_Contract"] != null)) {
                    base.Tables.Add(new Promotion_ContractDataTable(ds.Tables["Promotion_Contract"]));
                }
                if ((ds.Tables["Promotion_ContractSection"] != null)) {
                    base.Tables.Add(new Promotion_ContractSectionDataTable(ds.Tables["Promotion_ContractSection"]));
                }
                if ((ds.Tables["Promotion_Customer"] != null)) {
                    base.Tables.Add(new Promotion_CustomerDataTable(ds.Tables["Promotion_Customer"]));
                }
                if ((ds.Tables["Promotion_Program"] != null)) {
                    base.Tables.Add(new Promotion_ProgramDataTable(ds.Tables["Promotion_Program"]));
                }
                if ((ds.Tables["Quota"] != null)) {
                    base.Tables.Add(new QuotaDataTable(ds.Tables["Quota"]));
                }
                if ((ds.Tables["Resource"] != null)) {
                    base.Tables.Add(new ResourceDataTable(ds.Tables["Resource"]));
                }
                if ((ds.Tables["Slot"] != null)) {
                    base.Tables.Add(new SlotDataTable(ds.Tables["Slot"]));
                }
                if ((ds.Tables["Spot"] != null)) {
                    base.Tables.Add(new SpotDataTable(ds.Tables["Spot"]));
                }
                if ((ds.Tables["StdDuration"] != null)) {
                    base.Tables.Add(new StdDurationDataTable(ds.Tables["StdDuration"]));
                }
                if ((ds.Tables["SubBlock"] != null)) {
                    base.Tables.Add(new SubBlockDataTable(ds.Tables["SubBlock"]));
                }
                if ((ds.Tables["Tape"] != null)) {
                    base.Tables.Add(new TapeDataTable(ds.Tables["Tape"]));
                }
                if ((ds.Tables["Tape_Customer"] != null)) {
                    base.Tables.Add(new Tape_CustomerDataTable(ds.Tables["Tape_Customer"]));
                }
                if ((ds.Tables["User_Group"] != null)) {
                    base.Tables.Add(new User_GroupDataTable(ds.Tables["User_Group"]));
                }
                // Tables with the vw prefix are wrapped in the same way as the others, each by its
                // own typed class.
                if ((ds.Tables["vwBlock"] != null)) {
                    base.Tables.Add(new vwBlockDataTable(ds.Tables["vwBlock"]));
                }
                if ((ds.Tables["vwBlock_ACC"] != null)) {
                    base.Tables.Add(new vwBlock_ACCDataTable(ds.Tables["vwBlock_ACC"]));
                }
                if ((ds.Tables["vwBooking"] != null)) {
                    base.Tables.Add(new vwBookingDataTable(ds.Tables["vwBooking"]));
                }
                if ((ds.Tables["vwContract"] != null)) {
                    base.Tables.Add(new vwContractDataTable(ds.Tables["vwContract"]));
                }
                if ((ds.Tables["vwSpot"] != null)) {
                    base.Tables.Add(new vwSpotDataTable(ds.Tables["vwSpot"]));
                }
                if ((ds.Tables["vwTape"] != null)) {
                    base.Tables.Add(new vwTapeDataTable(ds.Tables["vwTape"]));
                }
                // This is the last typed table in the chain; any table in the XML not named above
                // is still picked up later by Merge as a plain DataTable.
                if ((ds.Tables["GetFinaceReportPer"] != null)) {
                    base.Tables.Add(new GetFinaceReportPerDataTable(ds.Tables["GetFinaceReportPer"]));
                }
                // These set-level settings are copied from the loaded set so the rebuilt set
                // matches what was written, including its name and XML namespace and prefix.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                // Locale and CaseSensitive affect string comparison and sorting in the tables, so
                // they are set before any rows arrive through Merge.
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                // EnforceConstraints is copied before Merge, so the merge runs under the same
                // constraint setting that the source XML was loaded with.
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge copies rows into the typed tables matched by name; preserveChanges false
                // lets incoming values win, and MissingSchemaAction.Add creates any table or
                // column in ds that this set does not yet have.
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                // InitVars runs only after every table has been added, so the typed fields bind to
                // the new table instances and not to those removed by Reset.
                this.InitVars();
            }
            else {
                // Without an embedded schema, the XML is read directly into the typed tables
                // already defined on this instance, and Reset is not called.
                this.ReadXml(reader);
                // Still required here, so the typed fields stay bound after ReadXml has changed
                // the table contents.
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            // The schema is serialized into memory and parsed back, because WriteXmlSchema
            // produces text while the caller needs an XmlSchema object.
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            // A null encoding makes XmlTextWriter write UTF-8 without a byte-order mark, which
            // XmlTextReader reads back by default.
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // The stream is rewound to the start after writing; without this the reader would
            // begin at the end and find no schema content.
            stream.Position = 0;
            // With a null validation handler, XmlSchema.Read throws an exception on a schema error
            // instead of reporting it and carrying on.
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        /// <summary>
        /// The parameterless entry point used after both read branches; it passes true to the
        /// InitVars overload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
    }
}
