/*
 * Reads the Sheet1 rows of the XML resource Data/talkInfoData into a static cache and returns the
 * text list for an id in the device's language. The first instance to start with the cache empty
 * loads it; before that, getTalkList returns null for every id. Lookups go by id, then country
 * key, logging a message and returning null when either is absent.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;
public class talkInfos : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        if (langhuageDire.Count == 0)
            newRead();
    }
    /// <summary>
    /// Ids are stored as the cell text, unconverted, so getTalkList(5) finds a row only if its id
    /// cell reads exactly 5; each id holds one single-entry country dictionary per row.
    /// </summary>
    public static Dictionary<string, List<Dictionary<string, ArrayList>>> langhuageDire = new Dictionary<string, List<Dictionary<string, ArrayList>>>();
    public static ArrayList getTalkList(int time)
    {
        string contury = "中国";

        SystemLanguage type = Application.systemLanguage;
        // Any language other than the Chinese variants and Japanese falls back to the USA rows.
        if (type == SystemLanguage.Chinese || type == SystemLanguage.ChineseSimplified || type == SystemLanguage.ChineseTraditional)
        {
            contury = "中国";
        }
        else if (type == SystemLanguage.Japanese)
        {
            contury = "日本";
        }
        else
        {
            contury = "USA";
        }

        if (!langhuageDire.ContainsKey(string.Empty + time))
        {
            print("当前EXCEl里没有该对话id，请添加time--" + time);
            return null;
        }
        else
        {
            // Returns the first row for this id whose country matches; later rows with the same
            // pair are never reached.
            for (int i = 0; i < langhuageDire[time.ToString()].Count; i++)
            {
                foreach (KeyValuePair<string, ArrayList> kv in langhuageDire[time.ToString()][i])
                {
                    if (kv.Key == contury)
                    {
                        return kv.Value;
                    }
                }
            }
            print("当前EXCEl里没有该国家提示，请添加Contury--" + contury);
            return null;
        }
    }
 

    private void newRead()
    {

        XmlDocument xmldoc = new XmlDocument();
        TextAsset xmlfile = Resources.Load("Data/talkInfoData") as TextAsset;

        xmldoc.LoadXml(xmlfile.text);
        XmlNodeList list = null;
        // The root element's children are scanned for a worksheet whose first attribute is Sheet1,
        // and its first child's children become the rows.
        foreach (XmlNode worksheet in xmldoc.LastChild.ChildNodes)
        {
            if (worksheet.Attributes.Count > 0 && worksheet.Attributes[0].Value == "Sheet1")
            {
                list = worksheet.FirstChild.ChildNodes;
            }
        }
        if (null != list)
        {
            int rowCount = 0;
            foreach (XmlNode row in list)
            {

                if (row.Name == "Row")
                {
                    rowCount++;
                    // Only Row elements are counted, so the first of them is skipped as a header.
                    if (rowCount == 1)
                    {
                        continue;
                    }
                    else if (null != row.ChildNodes[0] && null != row.ChildNodes[0].ChildNodes[0])
                    {
                        Dictionary<string, ArrayList> content = new Dictionary<string, ArrayList>();
                        ArrayList texts = new ArrayList();
                        string Contury = row.ChildNodes[0].ChildNodes[0].InnerText;
                        string quesId = null != row.ChildNodes[1] && null != row.ChildNodes[1].ChildNodes[0]
                            ? row.ChildNodes[1].ChildNodes[0].InnerText : string.Empty;
                        // A row with a country but no id stops the read there, leaving all later
                        // rows unloaded.
                        if (quesId == string.Empty)
                        {
                            return;
                        }

                        // Texts begin at the third cell; empty cells are dropped, so the list
                        // holds only filled cells, in order.
                        for (int ii = 2; ii < row.ChildNodes.Count; ii++)
                        {
                            if (null != row.ChildNodes[ii].ChildNodes[0])
                            {
                                texts.Add(row.ChildNodes[ii].ChildNodes[0].InnerText);

                            }
                        }
                        List<Dictionary<string, ArrayList>> idRows = new List<Dictionary<string, ArrayList>>();
                        content.Add(Contury, texts);
                        idRows.Add(content);
                        // A second row with an id already loaded makes Add throw, and its
                        // dictionary is appended to that id's list instead.
                        try
                        {
                            langhuageDire.Add(quesId, idRows);

                        }
                        catch (System.ArgumentException)
                        {
                            langhuageDire[quesId].Add(content);
                        }
                    }
                }
            }
        }
    }
  
}
