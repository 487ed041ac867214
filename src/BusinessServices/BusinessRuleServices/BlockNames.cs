/*
 * Wraps a BlockNamesDTO as a business object, checks it against required-field, date-order and
 * overlap rules, and stores it through BlockNamesDT. Rows come back from BlockNamesDT as jagged
 * string arrays and are unpacked into DTOs column by column. Records go out packed into an
 * eight-string array in the same column order. DeleteByID, Save and Update each run the data call
 * and a SecurityManager.Audit call inside one DBAccess transaction, committing only when both
 * return true and rolling back otherwise. Validate must pass before Save or Update touches the
 * database, and it may adjust StartTime on the wrapped DTO.
 */
using System;
using System.Collections.Generic;
using BusinessObjects;
using BusinessObjects.BusinessRules;
using TVAMS.DataTranslationServices.DT;
using DataAccessServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;
using TVAMS.Security;
using DataTranslationServices;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    public class BlockNames: global::BusinessObjects.BusinessObject
    {
        /// <summary>
        /// The same DTO as _dtoObj, typed as BlockNamesDTO. It stays null after the parameterless
        /// constructor, so Save, Update and Validate, which all read it, depend on the DTO
        /// constructor having been used.
        /// </summary>
        BlockNamesDTO _obj;

        public BlockNames()
        {
        }
        /// <summary>
        /// The cast throws if dto is not a BlockNamesDTO. The rules added here run in
        /// base.Validate: Name and BlockID must be present, and StartDate must be less than or
        /// equal to EndDate when compared as dates.
        /// </summary>
        public BlockNames(ObjectDTO dto)
        {
            _obj = (BlockNamesDTO)dto;
            this._dtoObj = dto;

            //Add BusinessRules
            this.AddRule(new ValidateRequired("Name", "Tên"));
            this.AddRule(new ValidateRequired("BlockID", "Block"));
            this.AddRule(new ValidateCompare("StartDate", "EndDate", "Thời gian hiệu lực phải nhỏ hơn hoặc bằng thời gian kết thúc",
                ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }

        #region convert
        /// <summary>
        /// A null table gives an empty list rather than null, so callers can iterate the result
        /// without a check. Each row must hold at least eight columns in the fixed order ID, Name,
        /// Description, BlockID, StartDate, EndDate, StartTime, EndTime. For example, a three-row
        /// table yields three DTOs in row order.
        /// </summary>
        private static IList<BlockNamesDTO> UnPackFromStringArray(string[][] table)
        {           
            IList<BlockNamesDTO> lst = new List<BlockNamesDTO>();
            BlockNamesDTO blockNames = null;
            if (table == null)
                return lst;
            try
            {
                for (int i = 0; i < table.Length; i++)
                {
                    blockNames = new BlockNamesDTO();
                    blockNames.ID = global::DataTranslationServices.DBToVarConverter.ToGuid(table[i][0]);//id
                    blockNames.Name = global::DataTranslationServices.DBToVarConverter.ToString(table[i][1]);//name
                    blockNames.Description = global::DataTranslationServices.DBToVarConverter.ToString(table[i][2]);//description
                    blockNames.BlockID = global::DataTranslationServices.DBToVarConverter.ToGuid(table[i][3]);//blockID
                    blockNames.StartDate = global::DataTranslationServices.DBToVarConverter.ToDateTime(table[i][4]);//startdate
                    blockNames.EndDate = global::DataTranslationServices.DBToVarConverter.ToDateTime(table[i][5]);//enddate
                    blockNames.StartTime = global::DataTranslationServices.DBToVarConverter.ToDateTime(table[i][6]);//starttime
                    blockNames.EndTime = global::DataTranslationServices.DBToVarConverter.ToDateTime(table[i][7]);//endtime
                    lst.Add(blockNames);
                }
            }
            catch (Exception e)
            {
                // Any conversion or index error reaches the caller, so no partially filled list is
                // returned.
                throw e;
            }
            return lst;
        }

        /// <summary>
        /// Uses the same eight indices as UnPackFromStringArray, so a packed record lines up with
        /// the columns BlockNamesDT returns.
        /// </summary>
        private static String[] PackToStringArray(BlockNamesDTO blockNames)
        {
            String[] res = new String[8];
            res[0] = blockNames.ID.ToString();//id
            res[1] = blockNames.Name.ToString();//name
            res[2] = blockNames.Description.ToString();//description
            res[3] = blockNames.BlockID.ToString();//blockid
            res[4] = blockNames.StartDate.ToString();//startdate
            res[5] = blockNames.EndDate.ToString();//enddate
            res[6] = blockNames.StartTime.ToString();//starttime
            res[7] = blockNames.EndTime.ToString();//endtime
            return res;
        }

        #endregion
       
        #region CommonFunctions
        /// <summary>
        /// Returns the first row of the lookup, or null when nothing matches.
        /// </summary>
        private static BlockNamesDTO GetABlockNamesByCol(BlockNamesColumns col, String value)
        {
            IList<BlockNamesDTO> lst = GetBlockNamessByCol(col, value);
            if (lst != null && lst.Count>0) return lst[0];
            return null;
        }

        private static IList<BlockNamesDTO> GetBlockNamessByCol(BlockNamesColumns col, String value)
        {
            // A null value is accepted only together with BlockNamesColumns.All. For example,
            // (All, null) fetches every row, while (ID, null) throws.
            if (value == null && col != BlockNamesColumns.All)
            {
                throw new Exception("The number of columns and their values is not equal");
            }
            string[][] table = null;
            BlockNamesDT.GetBlockNamessByCol(col, value, out table);
            return UnPackFromStringArray(table);
        }
        #endregion

        #region Delete Region
        /// <summary>
        /// Delete a BlockNames in Database by ID
        /// </summary>
        /// <param name="id">ID of BlockNames to delete</param>
        public static Boolean DeleteByID(Guid id, ref String msg)
        {            
            // The transaction opens before the delete so that a failed audit can undo it.
            DBAccess.BeginTrans();
            if (!BlockNamesDT.DeleteByID(id.ToString()))
            {                
                DBAccess.RollbackTrans();
                return false;
            }
           
            // The audit is recorded under the object name "BlockNames" with the deleted ID and
            // empty detail text.
            if (!SecurityManager.Audit(ObjectCommand.Delete, "BlockNames", id, ""))
            {                
                DBAccess.RollbackTrans();
                return false;
            }

            DBAccess.CommitTrans();
            return true;
        }
        #endregion

        #region Get Region
        /// <summary>
        /// Find the BlockNames in Database by its ID
        /// </summary>
        /// <param name="id">ID of BlockNames</param>
        /// <returns>BlockNamesDTO object which contain information of BlockNames</returns>
        public static BlockNamesDTO GetBlockNamesByID(Guid id)
        {
            return GetABlockNamesByCol(BlockNamesColumns.ID, id.ToString());
        }

        /// <summary>
        /// Get all BlockNames in Database
        /// </summary>
        /// <returns>List of BlockNamesDTOs</returns>
        public static IList<ObjectDTO> GetBlockNamesList()
        {
            // The items are copied one by one because IList<BlockNamesDTO> cannot be assigned to
            // IList<ObjectDTO>: IList<T> is invariant.
            IList<BlockNamesDTO> lst = GetBlockNamessByCol(BlockNamesColumns.All, null);

            IList<ObjectDTO> objs = new List<ObjectDTO>();
            for (int i = 0; i < lst.Count; i++)
            {
                objs.Add(lst[i]);
            }
            return objs;
        }
        #endregion
                       
        #region BusinessObject Members
        public new Boolean Save()
        {
            if (Validate() == true)
            {
                // Packing happens after Validate because Validate may shift StartTime, and the
                // stored row must carry that adjusted value.
                String[] blocknamesStr = PackToStringArray(this._obj);

                DBAccess.BeginTrans();
                // The && short-circuits, so no audit is written when Insert fails. The audit is
                // logged under "Block" against the block's ID rather than the record's own ID.
                if (BlockNamesDT.Insert(blocknamesStr) && SecurityManager.Audit(ObjectCommand.Create, "Block", this._obj.BlockID, ""))
                {
                    DBAccess.CommitTrans();
                    return true;
                }
                DBAccess.RollbackTrans();
                return false;
            }
            return false;
        }

        public new Boolean Update()
        {
            if (Validate() == true)
            {
                // The stored record is read and the diff is built before the transaction begins.
                // This lets the audit text describe the change from the old values to the new
                // ones. A record that no longer exists fails the update.
                BlockNamesDTO oldBlockName = GetABlockNamesByCol(BlockNamesColumns.ID, this._obj.ID.ToString());
                if (oldBlockName == null)
                {
                    return false;
                }
                // The diff is computed as new against old, so its text reads old value -> new
                // value.
                String diff = DiffBlockNamess(this._obj, oldBlockName);
                String[] blocknamesStr = PackToStringArray(this._obj);

                DBAccess.BeginTrans();
                // The audit uses the stored record's BlockID, which matters when the update moves
                // the name to another block.
                if (BlockNamesDT.UpdateByID(this._obj.ID.ToString(), blocknamesStr) && SecurityManager.Audit(ObjectCommand.Update, "Block", oldBlockName.BlockID, diff))
                {
                    DBAccess.CommitTrans();
                    return true;
                }
                DBAccess.RollbackTrans();
                return false;
            }
            return false;
        }

        /// <summary>
        /// Each changed field adds a line that starts with CRLF. For example, a Name change from A
        /// to B adds "\r\nName: A -&gt; B". StartTime and EndTime are not compared, so a change to
        /// only those fields yields an empty string.
        /// </summary>
        private static string DiffBlockNamess(BlockNamesDTO newBlockNames, BlockNamesDTO oldBlockNames)
        {
            string diff = "";
            if (newBlockNames.ID != oldBlockNames.ID)
            {
                diff += string.Format("\r\nID: {0} -> {1}", oldBlockNames.ID, newBlockNames.ID);
            }
            if (newBlockNames.Name != oldBlockNames.Name)
            {
                diff += string.Format("\r\nName: {0} -> {1}", oldBlockNames.Name, newBlockNames.Name);
            }
            if (newBlockNames.Description != oldBlockNames.Description)
            {
                diff += string.Format("\r\nDescription: {0} -> {1}", oldBlockNames.Description, newBlockNames.Description);
            }
            if (newBlockNames.BlockID != oldBlockNames.BlockID)
            {
                diff += string.Format("\r\nBlockID: {0} -> {1}", oldBlockNames.BlockID, newBlockNames.BlockID);
            }
            if (newBlockNames.StartDate != oldBlockNames.StartDate)
            {
                diff += string.Format("\r\nStartDate: {0} -> {1}", oldBlockNames.StartDate, newBlockNames.StartDate);
            }
            if (newBlockNames.EndDate != oldBlockNames.EndDate)
            {
                diff += string.Format("\r\nEndDate: {0} -> {1}", oldBlockNames.EndDate, newBlockNames.EndDate);
            }
            return diff;
        }

        #endregion

        #region BusinessObject Members
        public static IList<ObjectDTO> Search(IList<PresentationServices.Forms.SearchFilter> filters)
        {
            string[][] table = null;
            // BlockNamesDT applies the filters, and a null table again yields an empty result.
            BlockNamesDT.Search(filters, out table);
            IList<BlockNamesDTO> lst = UnPackFromStringArray(table);
            IList<ObjectDTO> objs = new List<ObjectDTO>();
            for (int i = 0; i < lst.Count; i++)
            {
                objs.Add(lst[i]);
            }
            return objs;
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Get all BlockNames by block id
        /// </summary>
        /// <param name="ID">id of block</param>
        /// <returns></returns>
        internal static IList<BlockNamesDTO> GetBlockNamesByBlockID(Guid ID)
        {
            // Validate uses this to collect every name under the same block for its overlap check.
            return GetBlockNamessByCol(BlockNamesColumns.BlockID, ID.ToString());
        }
        #endregion

        #region Validation
        public override bool Validate()
        {
            if (base.Validate())
            {
                IList<BlockNamesDTO> lstBlockName = GetBlockNamesByBlockID(this._obj.BlockID);
                foreach (BlockNamesDTO name in lstBlockName)
                {
                    // Skipping the record with the same ID keeps an update from clashing with its
                    // own stored copy.
                    if (name.ID != this._obj.ID)
                    {
                        // The first test asks whether this record's StartDate falls inside the
                        // other record's range. The second test swaps the roles, so a range that
                        // starts earlier and reaches into the other is still caught. For example,
                        // with the other range running from day 1 to day 10, a new range from day
                        // 5 to day 20 trips the first test. With the other range running from day
                        // 5 to day 20, a new range from day 1 to day 10 trips the second.
                        if (DateTimeUtil.InRange(name.StartDate, name.EndDate, this._obj.StartDate, true))
                        {
                            ValidationErrors.Add("Thời gian hiệu lực của tên không được trùng với tên khác");
                            // Validation stops at the first conflicting name and adds only one
                            // error message.
                            return false;
                        }
                        else if (DateTimeUtil.InRange(this._obj.StartDate, this._obj.EndDate, name.StartDate, true))
                        {
                            ValidationErrors.Add("Thời gian hiệu lực của tên không được trùng với tên khác");
                            return false;
                        }
                    }
                }
                // This applies only when StartTime is later than EndTime. In that case a start
                // time on second 0 is moved to second 1, and one on second 1 back to second 0.
                if (this._obj.StartTime > this._obj.EndTime)
                {
                    if (this._obj.StartTime.Second == 0)
                    {
                        this._obj.StartTime = this._obj.StartTime.AddSeconds(1);
                    }
                    else if (this._obj.StartTime.Second == 1)
                    {
                        this._obj.StartTime = this._obj.StartTime.AddSeconds(-1);
                    }
                }
                // True is returned after the StartTime adjustment, and Save or Update then writes
                // the adjusted value.
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
