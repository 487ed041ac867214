using System;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Base of the view models shown in the lists and detail screens. A reference to another
    /// object is shown as "code - name" (ToCode) and read back by its code (GetCodeFrom).
    /// </summary>
    public abstract class ObjectModel
    {
        /// <summary>
        /// Separator between the code and the name; codes never hold it.
        /// </summary>
        private const string SEPARATOR = " - ";

        #region IHasID Members
        public abstract Guid GetID();
        public abstract void SetID(Guid id);
        #endregion

        #region IHasCode Members
        public abstract string GetCode();
        public abstract void SetCode(string code);
        #endregion

        #region Static helpers
        /// <summary>
        /// Text "code - name" of a referenced object.
        /// </summary>
        public static string ToCode(string code, string name)
        {
            return code + SEPARATOR + name;
        }

        /// <summary>
        /// Code part of a "code - name" text; a plain code is returned unchanged.
        /// </summary>
        public static string GetCodeFrom(string text)
        {
            if (text == null)
                return "";
            int i = text.IndexOf(SEPARATOR, StringComparison.Ordinal);
            return i < 0 ? text.Trim() : text.Substring(0, i).Trim();
        }

        /// <summary>
        /// Name part of a "code - name" text; "" when the text holds no name.
        /// </summary>
        public static string GetNameFrom(string text)
        {
            if (text == null)
                return "";
            int i = text.IndexOf(SEPARATOR, StringComparison.Ordinal);
            return i < 0 ? "" : text.Substring(i + SEPARATOR.Length).Trim();
        }
        #endregion
    }
}
