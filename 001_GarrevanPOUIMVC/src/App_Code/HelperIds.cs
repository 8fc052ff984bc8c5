/*
 * Holds one settable integer Id and has no other state or behavior.
 */
using System.Web;

namespace Garrevan.PO.UI.MVC.App_Code
{
    public class HelperIds
    {
        public int Id { get; set; }
    }
}
