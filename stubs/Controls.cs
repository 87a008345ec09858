// Stand-in for the maker's framework (Welririx.UI.Web.Controls): the plain System.Web controls
// that these stand for.
namespace Welririx.UI.Web.Controls
{
    public class GroupArea : System.Web.UI.WebControls.Panel
    {
    }

    public class Label : System.Web.UI.WebControls.Label
    {
    }

    public class EditBox : System.Web.UI.WebControls.TextBox
    {
    }
}
