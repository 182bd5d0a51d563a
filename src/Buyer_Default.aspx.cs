/*
 * Runs a buyer search page with three parallel search panels, for residential, commercial and
 * luxurious property, all sharing one AccomodationProperty instance. On the first request the page
 * fills the state and category dropdowns and binds every property into the three result lists.
 * Later postbacks refill a panel's city list when its state changes. Each panel's search method
 * copies its controls into AP, parses two prices, calls SearchProperty and pages the result three
 * rows at a time. Page indexes and last-page numbers live in ViewState, so each paging button
 * changes an index and reruns the same search against the controls' current values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
public partial class Buyer_Default : System.Web.UI.Page
{
    /// <summary>
    /// A new instance is made with each page object, so it holds no criteria between requests; each
    /// search sets every field it uses before calling SearchProperty.
    /// </summary>
    AccomodationProperty AP = new AccomodationProperty();


    /// <summary>
    /// Current page of the residential result list, kept in ViewState so it survives postbacks; it
    /// reads as 0 until first set.
    /// </summary>
    public int index
    {
        get
        {
            //return viewstate
            if (ViewState["index"] == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(ViewState["index"]);
            }
        }
        set
        {
            //save viewstate
            ViewState["index"] = value;
        }
    }

    //page index of the commercial list
    public int index2
    {
        // Convert.ToInt32 turns a missing (null) entry into 0, so this also starts at page 0, like
        // index.
        get { return Convert.ToInt32(ViewState["index2"]); }
        set { ViewState["index2"] = value; }
    }

    //page index of the luxurious list
    public int index3
    {
        // Same storage rule as index2: a missing entry reads as 0.
        get { return Convert.ToInt32(ViewState["index3"]); }
        set { ViewState["index3"] = value; }
    }




    //Page_Load method
    protected void Page_Load(object sender, EventArgs e)
    {
        //To Call Method only once page was load
        if (!IsPostBack)
        {
            //Method Calling
            FillState();
            // This block runs only on the first request, because the controls keep their bound
            // items in view state across postbacks. This call fills all three result lists with
            // every property, unfiltered and unpaged, before any search.
            FillProperty();
            FillResPropertyCategory();
            FillComPropertyCategory();
            FillLuxPropertyCategory();
        }
    }

    //To Fill datalist with product details
    void FillProperty()
    {
        //Binding record's to datalist1
        DataList1.DataSource = AP.GetAllProperty();
        DataList1.DataBind();

        //Binding record's to datalist2
        DataList2.DataSource = AP.GetAllProperty();
        DataList2.DataBind();

        //Binding record's to datalist3
        DataList3.DataSource = AP.GetAllProperty();
        DataList3.DataBind();
    }

    //To fill comm catg to dropdown
    void FillComPropertyCategory()
    {
        // Categories show category_name and carry pcategory_id as the value, but the search later
        // sends the selected text, not the id.
        DropDownList11.DataSource = AP.GetPropertyCategorybyType("Commercial");
        DropDownList11.DataTextField = "category_name";
        DropDownList11.DataValueField = "pcategory_id";
        DropDownList11.DataBind();
        // If no category is picked, this placeholder's text is what the search copies into
        // AP.category_name.
        ListItem l = new ListItem();
        l.Text = "Select Category";
        l.Value = "0";
        DropDownList11.Items.Insert(0, l);
    }

    //To fill lux catg to dropdown
    void FillLuxPropertyCategory()
    {
        DropDownList17.DataSource = AP.GetPropertyCategorybyType("luxurious");
        DropDownList17.DataTextField = "category_name";
        DropDownList17.DataValueField = "pcategory_id";
        DropDownList17.DataBind();
        ListItem l = new ListItem();
        l.Text = "Select Category";
        l.Value = "0";
        DropDownList17.Items.Insert(0, l);
    }

    //To fill res catg to dropdown
    void FillResPropertyCategory()
    {
        DropDownList3.DataSource = AP.GetPropertyCategorybyType("residential");
        DropDownList3.DataTextField = "category_name";
        DropDownList3.DataValueField = "pcategory_id";
        DropDownList3.DataBind();
        ListItem l = new ListItem();
        l.Text = "Select Category";
        l.Value = "0";
        DropDownList3.Items.Insert(0, l);
    }

    /// <summary>
    /// Fills the state dropdown of each of the three panels, calling GetStates once per list.
    /// </summary>
    void FillState()
    {
        //Property mappings with details from bussiness logics to assemble DROPDOWNLIST
        DropDownList2.DataSource = AP.GetStates();
        DropDownList2.DataTextField = "statename";
        DropDownList2.DataValueField = "state_id";
        DropDownList2.DataBind();

        DropDownList9.DataSource = AP.GetStates();
        DropDownList9.DataTextField = "statename";
        DropDownList9.DataValueField = "state_id";
        DropDownList9.DataBind();

        DropDownList15.DataSource = AP.GetStates();
        DropDownList15.DataTextField = "statename";
        DropDownList15.DataValueField = "state_id";
        DropDownList15.DataBind();

        // One ListItem object goes at the top of all three lists. Its text must match the
        // "--Select State--" check in each search method, which compares text, not value.
        ListItem l = new ListItem();
        l.Text = "--Select State--";
        l.Value = "0";


        DropDownList2.Items.Insert(0, l);
        DropDownList9.Items.Insert(0, l);
        DropDownList15.Items.Insert(0, l);
    }

    //User Interaction Methods
    //To update cities when dropdown selected
    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Cities are looked up by the state's display name, not its state_id value, and the list
        // is rebound from scratch on every state change.
        DropDownList1.DataSource = AP.GetCitiesbyState(DropDownList2.SelectedItem.Text);
        DropDownList1.DataTextField = "cityname";
        DropDownList1.DataValueField = "city_id";
        DropDownList1.DataBind();
        ListItem l = new ListItem();
        // The search methods treat this placeholder text as no city chosen.
        l.Text = "--Select City--";
        l.Value = "0";
        DropDownList1.Items.Insert(0, l);
    }

    //To update cities when dropdown selected
    protected void DropDownList9_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same lookup as the DropDownList2 handler, for the commercial panel's city list.
        DropDownList10.DataSource = AP.GetCitiesbyState(DropDownList9.SelectedItem.Text);
        DropDownList10.DataTextField = "cityname";
        DropDownList10.DataValueField = "city_id";
        DropDownList10.DataBind();
        ListItem l = new ListItem();
        l.Text = "--Select City--";
        l.Value = "0";
        DropDownList10.Items.Insert(0, l);
    }

    //To update cities when dropdown selected
    protected void DropDownList15_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same lookup again, for the luxurious panel's city list.
        DropDownList16.DataSource = AP.GetCitiesbyState(DropDownList15.SelectedItem.Text);
        DropDownList16.DataTextField = "cityname";
        DropDownList16.DataValueField = "city_id";
        DropDownList16.DataBind();
        ListItem l = new ListItem();
        l.Text = "--Select City--";
        l.Value = "0";
        DropDownList16.Items.Insert(0, l);
    }

    //Res Enquiry
    //To search the details
    void FillResSearchDL1()
    {
        // A search needs a real state and city: placeholder texts and empty text are both
        // rejected, and the alert at the end of the method is shown instead.
        if ((DropDownList2.SelectedItem.Text != "--Select State--" && DropDownList2.SelectedItem.Text != "") && (DropDownList1.SelectedItem.Text != "--Select City--" && DropDownList1.SelectedItem.Text != ""))
            {

            //Property mappings with dialog box
            AP.property_type = "Residential";
            // Every criterion is sent as the selected display text rather than the item's value.
            AP.req_type = DropDownList7.SelectedItem.Text;
            AP.statename = DropDownList2.SelectedItem.Text;
            AP.cityname = DropDownList1.SelectedItem.Text;
            AP.category_name = DropDownList3.SelectedItem.Text;
            AP.bhk = DropDownList4.SelectedItem.Text;

            //Assigning the values to decimal value
            decimal upto, lowto;
            // Both prices must parse, with TextBox1 feeding upto and TextBox2 feeding lowto. If
            // either fails, the method returns before binding, so the list keeps whatever it
            // showed before.
            if (!decimal.TryParse(TextBox1.Text, out upto) || !decimal.TryParse(TextBox2.Text, out lowto))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Enter Proper Price');", true);
                return;
            }

            // AP is both the object called and the argument carrying the criteria set above.
            DataTable dt = AP.SearchProperty(AP, upto, lowto);
            //Datatable will receive the values from bussiness logics by param through properties
            if (dt.Rows.Count > 0)
            {

                PagedDataSource page = new PagedDataSource();
                page.DataSource = dt.DefaultView;
                page.AllowPaging = true;
                //No. Of Record's Fetch to Show Per Page
                page.PageSize = 3;
                // index comes from ViewState, so a paging click reruns the search with whatever
                // the controls hold now and shows that page of the fresh result.
                page.CurrentPageIndex = index;

                //To get Last Page Index 
                ViewState["LastPage"] = page.PageCount - 1;
                // Binding the PagedDataSource shows only the current slice. With 7 matching rows
                // and PageSize 3 there are 3 pages, LastPage is saved as 2, and page 2 shows only
                // the seventh row.
                DataList1.DataSource = page;
                DataList1.DataBind();

                // Buttons that would step outside the result are hidden: on page 0 prev and first
                // are hidden, and on the last page next and last are. With a single page, all four
                // are hidden.
                btnprev1.Visible = !page.IsFirstPage;
                btnnext1.Visible = !page.IsLastPage;
                btnfirst1.Visible = !page.IsFirstPage;
                btnlast1.Visible = !page.IsLastPage;


            }
            else
            {
                // Binding the empty table clears the rows of any earlier search, and all four
                // paging buttons are hidden.
                DataList1.DataSource = dt;
                DataList1.DataBind();
                btnprev1.Visible = btnnext1.Visible = btnfirst1.Visible = btnlast1.Visible = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Property Found');", true);
            }



        }
        
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Select Proper State,City');", true);


        }
    }


    //To Call search function
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search always starts at page 0, whatever page the previous result was on.
        index = 0;
        FillResSearchDL1();
    }

    protected void btnfirst1_Click(object sender, EventArgs e)
    {
        index = 0;
        FillResSearchDL1();
    }

    protected void btnprev1_Click(object sender, EventArgs e)
    {
        // This handler is reachable only while prev is visible, which requires a page before the
        // current one.
        index = index - 1;
        FillResSearchDL1();
    }

    protected void btnnext1_Click(object sender, EventArgs e)
    {
        index = index + 1;
        FillResSearchDL1();
    }

    protected void btnlast1_Click(object sender, EventArgs e)
    {
        // Jumps to the last-page index saved by the latest search that found rows.
        index = Convert.ToInt32(ViewState["LastPage"]);
        FillResSearchDL1();
    }

    //Com Enquiry
    //To call search function
    protected void Button2_Click(object sender, EventArgs e)
    {
        index2 = 0;
        FillCommercialSearchDL2();
    }


    /// <summary>
    /// Commercial counterpart of FillResSearchDL1. It uses the DropDownList9, 10 and 11 panel, the
    /// TextBox5 and TextBox6 prices, index2 and LastPage2.
    /// </summary>
    void FillCommercialSearchDL2()
    {
        if ((DropDownList9.SelectedItem.Text != "--Select State--" && DropDownList9.SelectedItem.Text != "") && (DropDownList10.SelectedItem.Text != "--Select City--" && DropDownList10.SelectedItem.Text != ""))
            {

            //Property mappings with dialog box
            AP.property_type = "Commercial";
            AP.req_type = DropDownList8.SelectedItem.Text;
            AP.statename = DropDownList9.SelectedItem.Text;
            AP.cityname = DropDownList10.SelectedItem.Text;
            AP.category_name = DropDownList11.SelectedItem.Text;
            // The commercial panel has no bhk control, so the field is set to an empty string.
            AP.bhk = "";
            //Assigning the values to decimal value
            decimal upto, lowto;
            // TextBox5 feeds upto and TextBox6 feeds lowto.
            if (!decimal.TryParse(TextBox5.Text, out upto) || !decimal.TryParse(TextBox6.Text, out lowto))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Enter Proper Price');", true);
                return;
            }


            DataTable dt = AP.SearchProperty(AP, upto, lowto);
            //Datatable will receive the values from bussiness logics by param through properties
            if (dt.Rows.Count > 0)
            {

                PagedDataSource page = new PagedDataSource();
                page.DataSource = dt.DefaultView;
                page.AllowPaging = true;
                //No. Of Record's Fetch to Show Per Page
                page.PageSize = 3;
                page.CurrentPageIndex = index2;

                //To get Last Page Index 
                ViewState["LastPage2"] = page.PageCount - 1;
                DataList2.DataSource = page;
                DataList2.DataBind();

                //for button action
                btnprev2.Visible = !page.IsFirstPage;
                btnnext2.Visible = !page.IsLastPage;
                btnfirst2.Visible = !page.IsFirstPage;
                btnlast2.Visible = !page.IsLastPage;




            }
            else
            {
                DataList2.DataSource = dt;
                DataList2.DataBind();
                btnprev2.Visible = btnnext2.Visible = btnfirst2.Visible = btnlast2.Visible = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Property Found');", true);
            }

        }
        
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Select Proper State,City');", true);


        }
    }


    //Next,First,Prev,Last Func's
    protected void btnfirst2_Click(object sender, EventArgs e)
    {
        index2 = 0;
        FillCommercialSearchDL2();
    }

    protected void btnprev2_Click(object sender, EventArgs e)
    {
        index2 = index2 - 1;
        FillCommercialSearchDL2();
    }

    protected void btnnext2_Click(object sender, EventArgs e)
    {
        index2 = index2 + 1;
        FillCommercialSearchDL2();
    }

    protected void btnlast2_Click(object sender, EventArgs e)
    {
        // Uses LastPage2, which only the commercial search writes.
        index2 = Convert.ToInt32(ViewState["LastPage2"]);
        FillCommercialSearchDL2();
    }

    //lux Enquiry
    //To call search function
    protected void Button3_Click(object sender, EventArgs e)
    {
        index3 = 0;
        FillLuxSearchDL3();
    }



    /// <summary>
    /// Luxurious counterpart of FillResSearchDL1. It uses DropDownList15 to 18, the TextBox3 and
    /// TextBox4 prices, index3, LastPage3 and the paging buttons without a number suffix.
    /// </summary>
    void FillLuxSearchDL3()
    {
        if ((DropDownList15.SelectedItem.Text != "--Select State--" && DropDownList15.SelectedItem.Text != "") && (DropDownList16.SelectedItem.Text != "--Select City--" && DropDownList16.SelectedItem.Text != ""))
        {
            //Property mappings with dialog box
            AP.property_type = "luxurious";
            AP.req_type = DropDownList12.SelectedItem.Text;
            AP.statename = DropDownList15.SelectedItem.Text;
            AP.cityname = DropDownList16.SelectedItem.Text;
            AP.category_name = DropDownList17.SelectedItem.Text;
            AP.bhk = DropDownList18.SelectedItem.Text;


            //Assigning the values to decimal value
            decimal upto, lowto;
            // TextBox3 feeds upto and TextBox4 feeds lowto.
            if (!decimal.TryParse(TextBox3.Text, out upto) || !decimal.TryParse(TextBox4.Text, out lowto))
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Enter Proper Price');", true);
                return;
            }


            DataTable dt = AP.SearchProperty(AP, upto, lowto);

            //Datatable will receive the values from bussiness logics by param through properties
            if (dt.Rows.Count > 0)
            {

                PagedDataSource page = new PagedDataSource();
                page.DataSource = dt.DefaultView;
                page.AllowPaging = true;
                //No. Of Record's Fetch to Show Per Page
                page.PageSize = 3;
                page.CurrentPageIndex = index3;

                //To get Last Page Index 
                ViewState["LastPage3"] = page.PageCount - 1;
                DataList3.DataSource = page;
                DataList3.DataBind();

                //for button action
                btnprev.Visible = !page.IsFirstPage;
                btnnext.Visible = !page.IsLastPage;
                btnfirst.Visible = !page.IsFirstPage;
                btnlast.Visible = !page.IsLastPage;




            }
            else
            {
                DataList3.DataSource = dt;
                DataList3.DataBind();
                btnprev.Visible = btnnext.Visible = btnfirst.Visible = btnlast.Visible = false;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('No Property Found');", true);
            }

        }
        
        else
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "showalert", "alert('Please Select Proper State,City');", true);


        }
    }

    //Next,First,Prev,Last Func's
    protected void btnfirst_Click(object sender, EventArgs e)
    {
        index3 = 0;
        FillLuxSearchDL3();
    }

    protected void btnprev_Click(object sender, EventArgs e)
    {
        index3 = index3 - 1;
        FillLuxSearchDL3();
    }

    protected void btnnext_Click(object sender, EventArgs e)
    {
        index3 = index3 + 1;
        FillLuxSearchDL3();
    }

    protected void btnlast_Click(object sender, EventArgs e)
    {
        // Uses LastPage3, which only the luxurious search writes.
        index3 = Convert.ToInt32(ViewState["LastPage3"]);
        FillLuxSearchDL3();
    }

    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        // DataKeys holds each row's key in item order, so the clicked item's index selects its ad
        // id. The id is set before the command check, so both branches share it.
        AP.adv_id = Convert.ToInt32(DataList1.DataKeys[e.Item.ItemIndex]);
        if (e.CommandName == "book")
        {
            // alert returns undefined, so the check always passes and the browser moves to
            // Register.aspx once the message is dismissed. The script is written straight into the
            // response.
            Response.Write("<script javascript>var r=alert('You Need to Register For Book Property');if (r==undefined){window.location='Register.aspx';}</script>");

        }
        if (e.CommandName == "moreinfo")
        {
            // The ad id travels as the PID query value, which Seller/Default.aspx parses to show
            // that one ad.
            Response.Redirect("Seller/Default.aspx?PID=" + AP.adv_id);
        }
    }

    /// <summary>
    /// Same handling as DataList1_ItemCommand, for the commercial result list.
    /// </summary>
    protected void DataList2_ItemCommand(object source, DataListCommandEventArgs e)
    {
        AP.adv_id = Convert.ToInt32(DataList2.DataKeys[e.Item.ItemIndex]);
        if (e.CommandName == "book")
        {
            Response.Write("<script javascript>var r=alert('You Need to Register For Book Property');if (r==undefined){window.location='Register.aspx';}</script>");

        }
        if (e.CommandName == "moreinfo")
        {
            Response.Redirect("Seller/Default.aspx?PID=" + AP.adv_id);
        }
    }

    /// <summary>
    /// Same handling as DataList1_ItemCommand, for the luxurious result list.
    /// </summary>
    protected void DataList3_ItemCommand(object source, DataListCommandEventArgs e)
    {
        AP.adv_id = Convert.ToInt32(DataList3.DataKeys[e.Item.ItemIndex]);
        if (e.CommandName == "book")
        {
            Response.Write("<script javascript>var r=alert('You Need to Register For Book Property');if (r==undefined){window.location='Register.aspx';}</script>");

        }
        if (e.CommandName == "moreinfo")
        {
            Response.Redirect("Seller/Default.aspx?PID=" + AP.adv_id);
        }
    }








}
