namespace cyroVio.kullanici
{
    public partial class korkuluklar
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
