/*
 * Shows one advertisement, chosen by the PID query value, in DataList3 on the first request;
 * postbacks leave the bound list to view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Seller_Default : System.Web.UI.Page
{
    AccomodationProperty AP = new AccomodationProperty();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            FillAdsDetails();
        }



    }

    private void FillAdsDetails()
    {
        int adv_id;
        //A missing or bad PID shows no ad
        if (!int.TryParse(Request.QueryString["PID"], out adv_id))
        {
            // Returning here leaves DataList3 unbound, so the page renders no ad rows.
            return;
        }
        //Binding Record's to DataList
        DataList3.DataSource = AP.GetAdsbyAdsid(adv_id);
        DataList3.DataBind();
    }
}
