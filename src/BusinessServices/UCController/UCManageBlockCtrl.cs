using System;
using System.Collections.Generic;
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
        /// Lưu các block con, slot và tên của block (thêm dòng mới, sửa dòng đã có); dừng ở dòng đầu tiên bị từ chối.
        /// </summary>
        public bool SaveDetails(IList<SubBlockDTO> subBlocks, IList<SlotDTO> slots, IList<BlockNamesDTO> names)
        {
            foreach (SubBlockDTO dto in subBlocks)
            {
                SubBlock bo = new SubBlock(dto);
                if (!Saved(bo, SubBlock.GetSubBlockByID(dto.ID) == null ? bo.Save() : bo.Update()))
                    return false;
            }
            foreach (SlotDTO dto in slots)
            {
                Slot bo = new Slot(dto);
                if (!Saved(bo, Slot.GetSlotByID(dto.ID) == null ? bo.Save() : bo.Update()))
                    return false;
            }
            foreach (BlockNamesDTO dto in names)
            {
                BlockNames bo = new BlockNames(dto);
                if (!Saved(bo, BlockNames.GetBlockNamesByID(dto.ID) == null ? bo.Save() : bo.Update()))
                    return false;
            }
            return true;
        }

        private bool Saved(global::BusinessObjects.BusinessObject bo, bool ok)
        {
            if (!ok)
                _validationErrors = bo.ValidationErrors.Count > 0 ? bo.ValidationErrors : new List<string> { "Lưu chi tiết block không thành công" };
            return ok;
        }

        /// <summary>
        /// Xóa một block con, slot hoặc tên của block; từ chối (ValidationErrors) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public bool DeleteDetail(ObjectDTO dto)
        {
            string errs = "";
            SubBlockDTO subBlock = dto as SubBlockDTO;
            SlotDTO slot = dto as SlotDTO;
            if (subBlock != null ? SubBlock.DeleteByID(subBlock.ID, ref errs) : slot != null ? Slot.DeleteByID(slot.ID, ref errs)
                : BlockNames.DeleteByID(((BlockNamesDTO)dto).ID, ref errs))
                return true;
            _validationErrors.Clear();
            _validationErrors.Add(errs.Length > 0 ? errs : "Xóa tên block không thành công");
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
