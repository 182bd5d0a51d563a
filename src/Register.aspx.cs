using System;

public partial class Register : System.Web.UI.Page
{
    AccomodationProperty AP = new AccomodationProperty();

    //To save the buyer and go back to the search
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The boxes must keep the name, email, mobile order of InsertBuyer.
        AP.InsertBuyer(TextBox1.Text, TextBox2.Text, TextBox3.Text);
        Response.Redirect("Buyer_Default.aspx");
    }
}
