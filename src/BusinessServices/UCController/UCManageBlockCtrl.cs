using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm block tới đối tượng
    /// nghiệp vụ Block và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageBlockCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageBlockCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin block
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Block block = new Block(obj);
            if (block.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = block.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin block
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Block block = new Block(obj);
            if (block.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = block.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin block
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Block.DeleteByID(SelectedID, ref errs))
            {
                return true;
            }
            else
            {
                _validationErrors.Clear();
                _validationErrors.Add(errs);
                return false;
            }
        }

        /// <summary>
        /// Lấy danh sách thông tin block
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Block.GetBlockList();
        }

        /// <summary>
        /// Lấy thông tin block theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Block.GetBlockByID(objID);
        }

        /// <summary>
        /// Lấy thông tin block theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Block.GetBlockByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Block.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(BlockDTO);
        }

        /// <summary>
        /// Lưu các block con, slot (UCManageSlotCtrl) và tên (UCManageBlockNamesCtrl) của block: thêm dòng mới, sửa dòng đã
        /// có; dừng ở dòng đầu tiên bị từ chối.
        /// </summary>
        public bool SaveDetails(IList<SubBlockDTO> subBlocks, IList<SlotDTO> slots, IList<BlockNamesDTO> names)
        {
            foreach (SubBlockDTO dto in subBlocks)
            {
                SubBlock bo = new SubBlock(dto);
                if (!(SubBlock.GetSubBlockByID(dto.ID) == null ? bo.Save() : bo.Update()))
                    return Refused(bo.ValidationErrors);
            }
            UCManageSlotCtrl slotCtrl = new UCManageSlotCtrl();
            foreach (SlotDTO dto in slots)
                if (!(slotCtrl.GetByID(dto.ID) == null ? slotCtrl.Add(dto) : slotCtrl.Update(dto)))
                    return Refused(slotCtrl.ValidationErrors);
            UCManageBlockNamesCtrl namesCtrl = new UCManageBlockNamesCtrl();
            foreach (BlockNamesDTO dto in names)
                if (!(namesCtrl.GetByID(dto.ID) == null ? namesCtrl.Add(dto) : namesCtrl.Update(dto)))
                    return Refused(namesCtrl.ValidationErrors);
            return true;
        }

        /// <summary>
        /// Xóa một block con, slot (UCManageSlotCtrl) hoặc tên (UCManageBlockNamesCtrl) của block; từ chối khi còn dữ liệu
        /// khác dùng tới nó.
        /// </summary>
        public bool DeleteDetail(ObjectDTO dto)
        {
            SubBlockDTO subBlock = dto as SubBlockDTO;
            if (subBlock != null)
            {
                string errs = "";
                return SubBlock.DeleteByID(subBlock.ID, ref errs) || Refused(new List<string> { errs });
            }
            SlotDTO slot = dto as SlotDTO;
            UCManageInfoCtrl ctrl = slot != null ? (UCManageInfoCtrl)new UCManageSlotCtrl() : new UCManageBlockNamesCtrl();
            return ctrl.Delete(slot != null ? slot.ID : ((BlockNamesDTO)dto).ID) || Refused(ctrl.ValidationErrors);
        }

        /// <summary>
        /// Giữ lỗi của dòng bị từ chối (một lỗi chung khi dòng không nêu lỗi); trả false.
        /// </summary>
        private bool Refused(IList<string> errors)
        {
            _validationErrors = errors.Any(e => e.Length > 0) ? errors : new List<string> { "Thao tác trên chi tiết block không thành công" };
            return false;
        }

        /// <summary>
        /// "mã - tên" của block mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            BlockDTO dto = Block.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
