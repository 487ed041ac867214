using TVAMS.BusinessServices.UCController;
using TVAMS.Context;

namespace TVAMS.PresentationServices.UIController
{
    class UIChangePasswordCtrl
    {
        private UCChangePasswordCtrl _uCCtrl = new UCChangePasswordCtrl();

        public UIChangePasswordCtrl()
        {
        }

        /// <summary>
        /// The username always comes from TVAMSContext, so only the logged-in user's password can
        /// be changed.
        /// </summary>
        internal bool ChangePass(string currentPass, string newPass)
        {
            string username = TVAMSContext.GetCurrentUsername();
            return _uCCtrl.ChangePassword(currentPass, newPass, username);
        }
    }
}
