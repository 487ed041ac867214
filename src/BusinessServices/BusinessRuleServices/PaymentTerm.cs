/*
 * Maps payment-term records between PaymentTermDTO objects and the five-column string rows used by
 * PaymentTermDT, and offers lookup, list, search, insert, update and delete on them. Every read
 * goes through GetPaymentTermsByCol, whose unpacking order must match PackToStringArray. An
 * instance built from a DTO requires SectionID before Save or Update writes it, and these writes
 * run with no transaction or audit entry of their own.
 */
namespace TVAMS.BusinessServices.BusinessRuleServices {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::BusinessObjects;
    using global::BusinessObjects.BusinessRules;

    using TVAMS.DataTranslationServices.DataTranslationObjects;
    using TVAMS.PresentationServices.Forms;

    using global::DataTranslationServices;
    using TVAMS.DataTranslationServices.DT;

    public class PaymentTerm : BusinessObject {
        PaymentTermDTO _obj;

        public PaymentTerm() {}

        /// <summary>
        /// Registers the SectionID requirement that Validate checks in Save and Update; the
        /// parameterless constructor leaves _obj null and adds no rules.
        /// </summary>
        public PaymentTerm(ObjectDTO dto) {
            _obj = (PaymentTermDTO)dto;
            _dtoObj = dto;

            AddRule(new ValidateRequired("SectionID", "Điều khoản"));
        }

        /// <summary>
        /// Positions 0 to 4 must stay in step with PackToStringArray; a null table gives an empty
        /// list, and a short row throws out of the loop.
        /// </summary>
        private static IList<PaymentTermDTO> UnPackFromStringArray(string[][] table) {
            IList<PaymentTermDTO> objs = new List<PaymentTermDTO>();
            PaymentTermDTO obj = null;

            if (table == null) {
                return objs;
            }

            try {
                for (int i = 0; i < table.Length; i++) {
                    obj = new PaymentTermDTO();
                    obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                    obj.SectionID = DBToVarConverter.ToGuid(table[i][1]);
                    obj.PaymentDate = DBToVarConverter.ToDateTime(table[i][2]);
                    obj.Amount = DBToVarConverter.ToDecimal(table[i][3]);
                    obj.Currency = DBToVarConverter.ToInt32(table[i][4]);
                    objs.Add(obj);
                }
            } catch (Exception ex) {
                throw ex;
            }

            return objs;
        }

        /// <summary>
        /// Writes the same five positions through ToString, so the date and amount follow the
        /// current culture's formatting.
        /// </summary>
        private static string[] PackToStringArray(PaymentTermDTO paymentTerm) {
            string[] table = new string[5];
            table[0] = paymentTerm.ID.ToString();
            table[1] = paymentTerm.SectionID.ToString();
            table[2] = paymentTerm.PaymentDate.ToString();
            table[3] = paymentTerm.Amount.ToString();
            table[4] = paymentTerm.Currency.ToString();
            return table;
        }

        /// <summary>
        /// Returns the first row the lookup yields, or null when nothing matches.
        /// </summary>
        private static PaymentTermDTO GetAPaymentTermByCol(PaymentTermColumns col, string value) {
            IList<PaymentTermDTO> eles = GetPaymentTermsByCol(col, value);
            if (eles != null && eles.Count > 0) {
                return eles[0];
            }
            return null;
        }

        /// <summary>
        /// A null value is accepted only with PaymentTermColumns.All, which lists every row; any
        /// other column with a null value throws.
        /// </summary>
        private static IList<PaymentTermDTO> GetPaymentTermsByCol(PaymentTermColumns col, string value) {
            if (value == null && col != PaymentTermColumns.All) {
                throw new Exception("The number of columns and their values is not equal");
            }

            string[][] data = null;
            PaymentTermDT.GetPaymentTermsByCol(col, value, out data);
            return UnPackFromStringArray(data);
        }

        public static bool Insert(PaymentTermDTO obj) {
            string[] data = PackToStringArray(obj);
            return PaymentTermDT.Insert(data);
        }

        public static bool UpdateByID(Guid iD, PaymentTermDTO obj) {
            string[] data = PackToStringArray(obj);
            return PaymentTermDT.UpdateByID(iD.ToString(), data);
        }

        /// <summary>
        /// Deletes directly, with no validation, transaction or audit entry.
        /// </summary>
        public static bool DeleteByID(Guid id) {
            return PaymentTermDT.DeleteByID(id.ToString());
        }

        public static PaymentTermDTO GetPaymentTermByID(Guid id) {
            return GetAPaymentTermByCol(PaymentTermColumns.ID, id.ToString());
        }

        public static IList<ObjectDTO> GetPaymentTermList() {
            IList<PaymentTermDTO> at = GetPaymentTermsByCol(PaymentTermColumns.All, null);
            IList<ObjectDTO> obs = new List<ObjectDTO>();
            for (int i = 0; i < at.Count; i++) {
                obs.Add(at[i]);
            }
            return obs;
        }

        /// <summary>
        /// A validation failure returns false without calling the data layer.
        /// </summary>
        public bool Save() {
            if (Validate()) {
                string[] data = PackToStringArray(_obj);
                return PaymentTermDT.Insert(data);
            }
            return false;
        }

        public bool Update() {
            if (Validate()) {
                string[] data = PackToStringArray(_obj);
                return PaymentTermDT.UpdateByID(_obj.ID.ToString(), data);
            }
            return false;
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters) {
            string[][] codes = null;
            PaymentTermDT.Search(filters, out codes);
            IList<PaymentTermDTO> eles = UnPackFromStringArray(codes);
            IList<ObjectDTO> list = new List<ObjectDTO>();
            for (int i = 0; i < eles.Count; i++) {
                list.Add(eles[i]);
            }
            return list;
        }

        /// <summary>
        /// Returns every payment term of one contract section, or an empty list when it has none.
        /// </summary>
        internal static IList<PaymentTermDTO> GetPaymentTermBySectionID(Guid ID) {
            return GetPaymentTermsByCol(PaymentTermColumns.SectionID, ID.ToString());
        }
    }
}
