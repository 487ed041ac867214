/*
 * Four detail form states, Editting, Viewing, Creating and Deleting, numbered 0 to 3.
 */
namespace TVAMS.PresentationServices.Forms.DetailFrms
{
public enum DetailFrmState
    {
        Editting,
        Viewing,
        Creating,
        Deleting
    }
}
