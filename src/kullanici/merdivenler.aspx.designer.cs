namespace cyroVio.kullanici
{
    public partial class merdivenler
    {
        protected global::System.Web.UI.WebControls.Repeater rptrProducts;
    }
}
