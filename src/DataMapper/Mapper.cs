using System;
using System.Collections.Generic;
using System.Reflection;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.DataMapper
{
    /// <summary>
    /// Maps DTOs to view models and back. The model of XDTO is ViewObjects.XModel, which holds the
    /// static FromDTO(XDTO) and ToDTO(XModel) of that pair.
    /// </summary>
    public static class Mapper
    {
        #region Methods
        /// <summary>
        /// Model type of a DTO type.
        /// </summary>
        public static Type ModelType(Type dtoType)
        {
            string name = dtoType.Name.Substring(0, dtoType.Name.Length - "DTO".Length);
            return typeof(ObjectModel).Assembly.GetType(typeof(ObjectModel).Namespace + "." + name + "Model", true);
        }

        /// <summary>
        /// Model of a DTO, through the model's FromDTO.
        /// </summary>
        public static ObjectModel FromDTO(ObjectDTO dto)
        {
            if (dto == null)
                return null;
            return (ObjectModel)Invoke(ModelType(dto.GetType()), "FromDTO", dto);
        }

        /// <summary>
        /// DTO of a model, through the model's ToDTO.
        /// </summary>
        public static ObjectDTO ToDTO(ObjectModel model)
        {
            return (ObjectDTO)Invoke(model.GetType(), "ToDTO", model);
        }

        /// <summary>
        /// Refills dst (the list a grid is bound to) with the daily schedules of src; a new list
        /// is made only when dst is null.
        /// </summary>
        public static void DailyScheduleModelListCast(IList<ObjectModel> src, ref IList<DailyScheduleModel> dst)
        {
            if (dst == null)
                dst = new List<DailyScheduleModel>();
            dst.Clear();
            foreach (ObjectModel model in src)
                dst.Add((DailyScheduleModel)model);
        }

        private static object Invoke(Type type, string method, object arg)
        {
            try
            {
                return type.GetMethod(method, BindingFlags.Public | BindingFlags.Static, null, new Type[] { arg.GetType() }, null)
                    .Invoke(null, new object[] { arg });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
        #endregion
    }
}
