/*
 * A view model for a contract, with Vietnamese captions given through DescriptionAttribute,
 * converted to and from ContractDTO. FromDTO turns stored foreign IDs into display strings by
 * looking up the customer, employee, block and contract type. It also maps the numeric sign
 * source, the numeric status and the boolean contract kind onto entries of fixed string lists.
 * ToDTO reverses this by looking records up by code and reading the leading digit of each list
 * entry. GetContractSections loads the contract's sections on demand, and FromDTO also sets the
 * static IsRating flag.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using TVAMS.UTIL;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataMapper;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class ContractModel : ObjectModel
    {
        /// <summary>
        /// This flag is static and shared by every instance. Each FromDTO call overwrites it with
        /// that DTO's CType, so it reflects whichever contract was converted last.
        /// </summary>
        public static bool IsRating = false;

        [DescriptionAttribute("ID")]
        public Guid ID { get; set; }

        [DescriptionAttribute("Số HĐ")]
        public string Code { get; set; }

        [DescriptionAttribute("Tên")]
        public string Name { get; set; }

        [DescriptionAttribute("Khách hàng")]
        public string CustomerCode { get; set; }

        [DescriptionAttribute("NV quản lý")]
        public string EmployeeCode { get; set; }

        [DescriptionAttribute("Block tài trợ")]
        public string BlockCode { get; set; }

        [DescriptionAttribute("Loại hợp đồng")]
        public string ContractTypeCode { get; set; }

        [DescriptionAttribute("Ngày ký")]
        public DateTime SignDate { get; set; }

        [DescriptionAttribute("Hiệu lực từ")]
        public DateTime ValidFrom { get; set; }

        [DescriptionAttribute("Hiệu lực đến")]
        public DateTime ValidTo { get; set; }

        [DescriptionAttribute("Đơn vị ký")]
        public string SignSource { get; set; }

        [DescriptionAttribute("Trạng thái")]
        public string Status { get; set; }

        [DescriptionAttribute("Nội dung")]
        public string Content { get; set; }

        [DescriptionAttribute("Mô tả")]
        public string Description { get; set; }

        [DescriptionAttribute("ContractSectionID")]
        public Guid ContractSectionID { get; set; }


        /// <summary>
        /// Holds one of the _cType strings. ToDTO treats only an exact match with _cType[1] as
        /// true; any other text becomes false.
        /// </summary>
        [DescriptionAttribute("Loại Rating")]
        public string CType { get; set; }
        /// <summary>
        /// GetContractSections refills this same list in place and returns it. A caller still
        /// holding the list from an earlier call sees its contents replaced.
        /// </summary>
        protected IList<ContractSectionModel> _contractSections = new List<ContractSectionModel>();

        /// <summary>
        /// Sets defaults: a fresh ID, empty texts, today's sign date, and the first entry of each
        /// code list. ContractSectionID is not set here, so it stays Guid.Empty.
        /// </summary>
        public ContractModel()
        {
            ID = System.Guid.NewGuid();
            Code = "";
            Name = "";
            CustomerCode = "";
            EmployeeCode = "";
            BlockCode = "";
            ContractTypeCode = "";
            SignDate = System.DateTime.Today;
            ValidFrom = DateTimeUtil.GetFirstDateOfMonth((System.DateTime.Today));
            ValidTo = DateTimeUtil.GetLastDateOfMonth((System.DateTime.Today));
            SignSource = _signSource[0];
            Status = _status[0];
            Content = "";
            Description = "";
            _contractSections.Clear();
            CType = _cType[0];
        }

        /// <summary>
        /// Loads the sections of this contract from storage by ID and puts them, mapped to view
        /// models, in place of the held list's contents.
        /// </summary>
        public IList<ContractSectionModel> GetContractSections()
        {
            // Each call queries storage again rather than reusing earlier results.
            IList<ContractSectionDTO> dtos = ContractSection.GetContractSectionByContractID(ID);
            _contractSections.Clear();

            for (int i = 0; i < dtos.Count; i++)
            {
                // The mapper's result is cast, so a returned object of another type throws
                // InvalidCastException.
                _contractSections.Add((ContractSectionModel)Mapper.FromDTO(dtos[i]));
            }

            return _contractSections;
        }

        /// <summary>
        /// Each entry starts with a digit equal to its index, followed by "-". ToDTO decodes the
        /// stored number from that first character, so the order of entries and their prefixes must
        /// stay in step, and decoding only works for single-digit indexes.
        /// </summary>
        protected static string[] _signSource = {
                                                   "0-Công ty Northwind",
                                                   "1-Đài truyền hình",
                                               };

        protected static string[] _status = {
                                                "0-Đang thực hiện",
                                                "1-Kết thúc",
                                            };

        protected static string[] _cType = {
                                                "0-HĐ spot",
                                                "1-HĐ GRP",
                                            };

        /// <summary>
        /// Returns the shared array itself, so any write a caller makes to it changes the list for
        /// all instances.
        /// </summary>
        public static string[] GetSignSourceDictionary()
        {
            return _signSource;
        }

        public static string[] GetStatusDictionary()
        {
            return _status;
        }

        public static string[] GetCTypeDic()
        {
            return _cType;
        }


        public static ContractModel FromDTO(ContractDTO dto)
        {
            ContractModel model = new ContractModel();
            model.ID = dto.ID;
            model.Name = dto.Name;
            model.Code = dto.Code;
            // When a lookup returns null, the matching display field keeps the constructor's empty
            // string.
            CustomerDTO customer = Customer.GetCustomerByID(dto.CustomerID);
            if (customer != null)
                model.CustomerCode = ObjectModel.ToCode(customer.Code, customer.Name);
            EmployeeDTO employee = Employee.GetEmployeeByID(dto.EmployeeID);
            if (employee != null)
                model.EmployeeCode = ObjectModel.ToCode(employee.Code, employee.Name);
            BlockDTO block = Block.GetBlockByID(dto.BlockID);
            if (block != null)
                model.BlockCode = ObjectModel.ToCode(block.Code, block.Name);
            ContractTypeDTO contractType = ContractType.GetContractTypeByID(dto.ContractTypeID);
            if (contractType != null)
                model.ContractTypeCode = ObjectModel.ToCode(contractType.Code, contractType.Name);
            model.SignDate = dto.SignDate;
            model.ValidFrom = dto.ValidFrom;
            model.ValidTo = dto.ValidTo;
            // A sign source or status outside the list bounds throws instead of falling back to a
            // default.
            if ((dto.SignSource < 0) || (dto.SignSource >= _signSource.Length))
                throw new Exception("Can't find correct value of Contract's sigsource");
            else
                model.SignSource = _signSource[dto.SignSource];

            if ((dto.Status < 0) || (dto.Status >= _status.Length))
                throw new Exception("Can't find correct value fo Contract's status");
            else
                model.Status = _status[dto.Status];
            model.Content = dto.Content;
            model.Description = dto.Description;

            if (dto.CType == true)
            {
                model.CType = _cType[1];
            }
            else
            {
                model.CType = _cType[0];
            }
            // Looks the contract type up a second time to take its ContractSectionID. If none is
            // found, the field keeps Guid.Empty.
            ContractTypeDTO ctype = ContractType.GetContractTypeByID(dto.ContractTypeID);

            if (ctype != null)
                model.ContractSectionID = ctype.ContractSectionID;
            ContractModel.IsRating = dto.CType;
            return model;
        }

        public static ContractDTO ToDTO(ContractModel model)
        {
            ContractDTO dto = new ContractDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            // An empty name falls back to model.Code as entered, not to the standardized code set
            // on the line above. For example, Name "" and Code "HD01" give a dto.Name of "HD01".
            dto.Name = string.IsNullOrEmpty(model.Name) ? model.Code : model.Name;

            // GetCodeFrom pulls the code out of the display string. If no record matches, the
            // DTO's ID field keeps whatever value the new ContractDTO started with.
            CustomerDTO customerDTO = Customer.GetCustomerByCode(ObjectModel.GetCodeFrom(model.CustomerCode));
            if (customerDTO != null)
                dto.CustomerID = customerDTO.ID;
            EmployeeDTO employeeDTO = Employee.GetEmployeeByCode(ObjectModel.GetCodeFrom(model.EmployeeCode));
            if (employeeDTO != null)
                dto.EmployeeID = employeeDTO.ID;
            BlockDTO blockDTO = Block.GetBlockByCode(ObjectModel.GetCodeFrom(model.BlockCode));
            if (blockDTO != null)
                dto.BlockID = blockDTO.ID;
            ContractTypeDTO contractTypeDTO = ContractType.GetContractTypeByCode(ObjectModel.GetCodeFrom(model.ContractTypeCode));
            if (contractTypeDTO != null)
                dto.ContractTypeID = contractTypeDTO.ID;
            dto.SignDate = model.SignDate;
            dto.ValidFrom = model.ValidFrom;
            dto.ValidTo = model.ValidTo;
            // Decodes the leading digit: for "1-Đài truyền hình", '1' - '0' gives 1. An empty
            // SignSource or Status string makes the [0] index throw.
            dto.SignSource = (short)(model.SignSource[0] - '0');
            dto.Status = (short)(model.Status[0] - '0');
            dto.Content = model.Content;
            dto.Description = model.Description;

            // ContractSectionID and the held sections are not copied into the DTO.
            if (model.CType == _cType[1])
            {
                dto.CType = true;
            }
            else
            {
                dto.CType = false;
            }
            return dto;
        }


        /// <summary>
        /// These overrides expose ID and Code to code that works through the ObjectModel base type.
        /// </summary>
        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        public override string GetCode()
        {
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }
    }
}
