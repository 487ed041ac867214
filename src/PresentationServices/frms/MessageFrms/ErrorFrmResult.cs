/*
 * Declares two enums: ErrorFrmResult with Exit, Retry and Cancel (0 to 2), and ErrorType with six
 * error kinds from Exception (0) to CannotReadDataFromServer (5).
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;

namespace TVAMS.PresentationServices.frms.MessageFrms
{
public enum ErrorFrmResult
{
        Exit,
        Retry,
        Cancel 
    }
    public enum ErrorType
{
    Exception,

    Operation,

    FileNotFound,

    SytemError,

    CannotConnectServer,

    CannotReadDataFromServer
    }
}
