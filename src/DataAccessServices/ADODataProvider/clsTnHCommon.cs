/*
 * Empty class with only a no-argument constructor; it holds no state.
 */
namespace DataAccessServices.ADODataProvider
{
    public class clsTnHCommon
    {
        public clsTnHCommon()
        {

        }
    }
}
