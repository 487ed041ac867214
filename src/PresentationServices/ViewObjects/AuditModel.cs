/*
 * Turns an audit record from AuditDTO into a grid row and back. The stored resource ID is replaced
 * with a display string from ToCode, and ToDTO resolves it again by code. All other fields,
 * including ObjectID and the Command number, are copied unchanged. Audit rows have no code:
 * GetCode and SetCode throw NotSupportedException, so code-based handling from ObjectModel must
 * not be used for them.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Một dòng nhật ký thay đổi; tài nguyên hiện dạng "mã - tên".
    /// </summary>
    public class AuditModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Tài nguyên")]
        public string ResourceCode { get; set; }
        [System.ComponentModel.Description("Người dùng")]
        public string UserName { get; set; }
        [System.ComponentModel.Description("Thời gian")]
        public DateTime Date { get; set; }
        /// <summary>
        /// Command is a raw number, copied both ways without any translation.
        /// </summary>
        [System.ComponentModel.Description("Thao tác")]
        public short Command { get; set; }
        [System.ComponentModel.Description("Đối tượng")]
        public string ObjectType { get; set; }
        [System.ComponentModel.Description("ObjectID")]
        public Guid ObjectID { get; set; }
        [System.ComponentModel.Description("Nội dung thay đổi")]
        public string Changes { get; set; }

        public AuditModel()
        {
            ID = Guid.NewGuid();
            ResourceCode = "";
            UserName = "";
            // A new row is stamped with the local current time, and FromDTO overwrites it with the
            // stored date.
            Date = DateTime.Now;
            ObjectType = "";
            Changes = "";
        }

        public static AuditModel FromDTO(AuditDTO dto)
        {
            AuditModel model = new AuditModel();
            model.ID = dto.ID;
            model.UserName = dto.UserName;
            model.Date = dto.Date;
            model.Command = dto.Command;
            model.ObjectType = dto.ObjectType;
            model.ObjectID = dto.ObjectID;
            model.Changes = dto.Changes;
            // The resource is the only field that is looked up; when GetResourceByID finds
            // nothing, ResourceCode stays empty.
            ResourceDTO resource = Resource.GetResourceByID(dto.ResourceID);
            if (resource != null)
                model.ResourceCode = ToCode(resource.Code, resource.Name);
            return model;
        }

        public static AuditDTO ToDTO(AuditModel model)
        {
            AuditDTO dto = new AuditDTO();
            dto.ID = model.ID;
            dto.UserName = model.UserName;
            dto.Date = model.Date;
            dto.Command = model.Command;
            dto.ObjectType = model.ObjectType;
            dto.ObjectID = model.ObjectID;
            dto.Changes = model.Changes;
            // GetCodeFrom turns the displayed resource value back into a code for the lookup; if
            // nothing matches, dto.ResourceID is not set.
            ResourceDTO resource = Resource.GetResourceByCode(GetCodeFrom(model.ResourceCode));
            if (resource != null)
                dto.ResourceID = resource.ID;
            return dto;
        }

        #region IHasID Members

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        #endregion

        #region IHasCode Members

        public override string GetCode()
        {
            // Throws on every call, since this model has no Code field to report.
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
