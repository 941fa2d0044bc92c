/*
 * Shows one in-house ad. Start checks the connection and a daily shown flag, then downloads an XML
 * ad list and finds the unit whose name attribute equals ad_name. It reads that unit's page and
 * icon links, then downloads the icon into a sprite on ad_unit; click_ad opens the store page for
 * the saved link. One coroutine, assign_texture, does both downloads and its bool picks which; the
 * list download starts the icon download through read_xml and get_unit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Xml; 

public class inhouse_system : MonoBehaviour {
	public string inhouse_link;
    public string ad_name;
    public Image ad_unit;
    public XmlDocument Game_Data;
    public Texture2D ad_texture;
    string ad_link, icon_link;
    public GameObject InHouseSystem;
	// Use this for initialization
	void Start () {
		
        // InHouseAd_shown is reset whenever the stored day of year differs from today's.
        if (System.DateTime.Now.DayOfYear != PlayerPrefs.GetInt("day_seen"))
        {
            PlayerPrefs.SetInt("InHouseAd_shown", 0);
        }
        //No internet
        if (Application.internetReachability == NetworkReachability.NotReachable)
       	{
           // With no connection the whole ad object is hidden and nothing is requested.
           InHouseSystem.SetActive (false);
        //Internet via Wireless router or enough mobile data
        }
    	else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
                    Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
        // The list is fetched only while the shown flag is 0; any other value hides the ad.
        if (PlayerPrefs.GetInt("InHouseAd_shown") == 0)

        {
        load_file();
        }else{
            InHouseSystem.SetActive(false);
        }
        }
    }
	
    public void load_file()
    {
        // Starts loading the ad list from the given address
        StartCoroutine(assign_texture(inhouse_link,true));
        
    }

    void read_xml()
    {
        // Every child of every ad_units element goes to get_unit, so several matching units each
        // start an icon download.
        foreach (XmlNode ad_units in Game_Data.GetElementsByTagName("ad_units"))
        {
            foreach (XmlNode unit in ad_units)
            {
            get_unit(unit);
            }

        }
    }

    void get_unit(XmlNode unit)
    {
        if (unit.Attributes["name"].Value == ad_name)
        {
            // If a unit has no page_link or icon_link, that field keeps its earlier value.
            foreach (XmlNode node in unit.ChildNodes)
            {
                if (node.Name == "page_link")
                {
                    ad_link = node.InnerText;

                }
                if (node.Name == "icon_link")
                {
                    icon_link = node.InnerText;
                }

            }
            StartCoroutine(assign_texture(icon_link,false));
            }
        }

    IEnumerator assign_texture(string url, bool loading_xml)
    {
        if (loading_xml)
        {
            WWW twww = new WWW(url);
            yield return twww;
            // A failed download has no list to read.
            if (!string.IsNullOrEmpty(twww.error))
            {
                twww.Dispose();
                yield break;
            }
            XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
            // With a null resolver, LoadXml does not fetch external resources, such as DTDs, that
            // the downloaded text refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(twww.text);
            Game_Data = xmlDoc;
            twww.Dispose();
            twww = null;
            read_xml();
        }
        else
        {
            WWW www = new WWW(url);
            yield return www;
            // The downloaded image replaces ad_texture's pixels and size. The sprite rect built
            // from its width and height then covers the whole image, with a centred pivot.
            www.LoadImageIntoTexture(ad_texture);
            Sprite img = Sprite.Create(ad_texture, new Rect(0, 0, ad_texture.width, ad_texture.height), new Vector2(0.5f, 0.5f)); // this line get texture from www and make sprite
            ad_unit.sprite = img;
            www.Dispose();
            www = null;
        }
    }

    public void click_ad()
    {
        // ad_link is added as the id value in the store page query.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + ad_link);

    }
}
