using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataMapper;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// List controller of a list screen: searches its use-case controller and keeps the found rows
    /// as models of ObjType. The search fields come from Search\&lt;_searchConfigFile&gt; in the
    /// program folder, as &lt;search&gt;&lt;field name="[Code]" caption="Mã" /&gt;&lt;/search&gt;.
    /// </summary>
    public class UIListCtrl
    {
        #region Fields
        protected UCManageInfoCtrl _uCCtrl;
        protected string _searchConfigFile;
        private readonly List<ObjectModel> _objModels = new List<ObjectModel>();
        #endregion

        #region Properties
        /// <summary>
        /// Model type of the rows; the grid shows its properties that have a Description.
        /// </summary>
        public Type ObjType { get; protected set; }

        /// <summary>
        /// Rows of the last search.
        /// </summary>
        public IList<ObjectModel> ObjModels
        {
            get { return _objModels; }
        }

        /// <summary>
        /// Errors of the last failed delete.
        /// </summary>
        public IList<string> ValidationErrors
        {
            get { return _uCCtrl.ValidationErrors; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Search fields of the search file as (column, caption); Code and Name when there is no file.
        /// </summary>
        public IList<KeyValuePair<string, string>> GetSearchFields()
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Search"), _searchConfigFile ?? "");
            if (_searchConfigFile == null || !File.Exists(file))
            {
                fields.Add(new KeyValuePair<string, string>("[Code]", "Mã"));
                fields.Add(new KeyValuePair<string, string>("[Name]", "Tên"));
                return fields;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement field in doc.DocumentElement.GetElementsByTagName("field"))
                fields.Add(new KeyValuePair<string, string>(field.GetAttribute("name"), field.GetAttribute("caption")));
            return fields;
        }

        /// <summary>
        /// Finds the rows that meet every filter; all rows when there is none.
        /// </summary>
        public void Search(IList<SearchFilter> filters)
        {
            IList<ObjectDTO> dtos = filters == null || filters.Count == 0 ? _uCCtrl.GetDTOList() : _uCCtrl.Search(filters);
            _objModels.Clear();
            foreach (ObjectDTO dto in dtos)
                _objModels.Add(Mapper.FromDTO(dto));
        }

        /// <summary>
        /// Finds the rows in which any search field holds the text, among those that meet the filters.
        /// </summary>
        public void QuickSearch(string text, IList<SearchFilter> filters)
        {
            List<ObjectModel> found = new List<ObjectModel>();
            foreach (KeyValuePair<string, string> field in GetSearchFields())
            {
                List<SearchFilter> all = new List<SearchFilter>(filters);
                all.Add(new SearchFilter { FieldName = field.Key, Operator = "LIKE", Value = text });
                Search(all);
                found.AddRange(_objModels.Where(m => !found.Any(f => f.GetID() == m.GetID())));
            }
            _objModels.Clear();
            _objModels.AddRange(found);
        }

        public bool Delete(Guid id)
        {
            return _uCCtrl.Delete(id);
        }

        /// <summary>
        /// "code - name" of the object a typed text names.
        /// </summary>
        public string GetFullCode(string text)
        {
            return _uCCtrl.GetFullCode(text);
        }
        #endregion
    }
}
