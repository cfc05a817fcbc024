namespace cyroVio
{
    public partial class _default
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
