using System.Configuration;
using System.Data;
using MySqlConnector;

//Bussiness logics of ads, states, cities and categories
public class AccomodationProperty
{
    public string property_type;
    public string req_type;
    public string statename;
    public string cityname;
    public string category_name;
    public string bhk;
    public int adv_id;

    //To get every ad
    public DataTable GetAllProperty()
    {
        return GetTable("SELECT * FROM ads");
    }

    //To get one ad by its id
    public DataTable GetAdsbyAdsid(int adv_id)
    {
        return GetTable("SELECT * FROM ads WHERE adv_id=@p0", adv_id);
    }

    public DataTable GetStates()
    {
        return GetTable("SELECT state_id, statename FROM state");
    }

    //To get the cities of a state by its name
    public DataTable GetCitiesbyState(string statename)
    {
        return GetTable("SELECT c.city_id, c.cityname FROM city c JOIN state s ON s.state_id=c.state_id WHERE s.statename=@p0", statename);
    }

    public DataTable GetPropertyCategorybyType(string type)
    {
        return GetTable("SELECT pcategory_id, category_name FROM property_category WHERE property_type=@p0", type);
    }

    //To search the ads matching ap, priced from lowto to upto
    public DataTable SearchProperty(AccomodationProperty ap, decimal upto, decimal lowto)
    {
        // lowto binds to @p6 and upto to @p7, so the range is [lowto, upto] with both ends
        // included. If lowto is above upto, no ad matches.
        return GetTable("SELECT * FROM ads WHERE property_type=@p0 AND req_type=@p1 AND statename=@p2 AND cityname=@p3 AND category_name=@p4 AND bhk=@p5 AND price BETWEEN @p6 AND @p7",
            ap.property_type, ap.req_type, ap.statename, ap.cityname, ap.category_name, ap.bhk, lowto, upto);
    }

    //To save a buyer who registers
    public void InsertBuyer(string name, string email, string mobile)
    {
        // Fill runs the INSERT and gives an empty table, which is dropped here.
        GetTable("INSERT INTO buyer (name, email, mobile) VALUES (@p0, @p1, @p2)", name, email, mobile);
    }

    //Runs sql with values as @p0, @p1, ... and returns the rows
    DataTable GetTable(string sql, params object[] values)
    {
        // Each call opens its own connection, and the using block disposes it. Fill opens and
        // closes a closed connection by itself.
        using (MySqlConnection con = new MySqlConnection(ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString))
        {
            MySqlDataAdapter da = new MySqlDataAdapter(sql, con);
            for (int i = 0; i < values.Length; i++)
            {
                // The i-th value is named @p{i}, so the SQL must number its parameters in the
                // order the values are passed.
                da.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
            }
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }
    }
}
