namespace cyroVio.kullanici
{
    public partial class referans
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
