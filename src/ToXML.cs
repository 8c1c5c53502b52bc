/*
 * Exports one Sprak's texts to Eng.xml in the persistent data folder and can read them back. Save
 * flattens every category and entry into a languageTexts record that holds its category index,
 * entry index and string. Load writes each record back at those indices. Start runs the export
 * automatically.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

public class ToXML : MonoBehaviour 
{

    public Sprak s;

	// Use this for initialization
	void Start () 
    {
		Save();
	}
	

    public void Save()
    {
        MonsterContainer container = new MonsterContainer();

        List<languageTexts> Tex = new List<languageTexts>();

        for (int i = 0; i < s.texts.Count; i++)
        {
            for (int cont = 0; cont < s.texts[i].texts.Count; cont++)
            {
                Tex.Add(new languageTexts()); 
                // Records go out in category order, then entry order; for example, category 1,
                // entry 2 becomes Type 1, Id 2.
                Tex[Tex.Count-1].Add("Eng",i,cont,s.texts[i].texts[cont]);  
                
            }
        }

        container.language = Tex.ToArray();

        // FileMode.Create in Save overwrites any existing file.
        container.Save(Path.Combine(Application.persistentDataPath,"Eng.xml"));
        Debug.Log(Path.Combine(Application.persistentDataPath, "Eng.xml"));

    }



    public void Load()
    {
        MonsterContainer container = MonsterContainer.Load(Path.Combine(Application.persistentDataPath, "Eng.xml"));



        Debug.Log(container.language.Length);
        for (int i = 0; i < container.language.Length; i++)
        {
            languageTexts langu = container.language[i];

            // Load only overwrites entries that already exist in s and never adds new ones, so a
            // record with a larger Type or Id throws.
            s.texts[langu.Type].texts[langu.Id] = langu.Text;
            
        }

    }


}

/// <summary>
/// One exported string, its position, and a language tag stored as an XML attribute.
/// </summary>
public class languageTexts
{
    [XmlAttribute("Language")]
    public string language;

    public int Type;
    public int Id;
    public string Text;

    public void Add(string L,int type,int id,string text)
    {
        language = L;
        Type = type;
        Id = id;
        Text = text;         
    }
}

[XmlRoot("languageTextsCollection")]
public class MonsterContainer
{
    /// <summary>
    /// Written as a languageTexts wrapper element that holds one languageTexts element per record.
    /// </summary>
    [XmlArray("languageTexts"), XmlArrayItem("languageTexts")]
    public languageTexts[] language;


    public void Save(string path)
    {

        Debug.Log(language.Length);
        var serializer = new XmlSerializer(typeof(MonsterContainer));
        using (var stream = new FileStream(path, FileMode.Create))
        {
            serializer.Serialize(stream, this);


            stream.Close();
        }
    }

    public static MonsterContainer Load(string path)
    {
        var serializer = new XmlSerializer(typeof(MonsterContainer));
        // FileMode.Open throws if Eng.xml does not exist, for example when Load runs before any
        // Save.
        using (var stream = new FileStream(path, FileMode.Open))
        {

            return serializer.Deserialize(stream) as MonsterContainer;
        }
    }

    //Loads the xml directly from the given string. Useful in combination with www.text.
    public static MonsterContainer LoadFromText(string text)
    {
        var serializer = new XmlSerializer(typeof(MonsterContainer));
        return serializer.Deserialize(new StringReader(text)) as MonsterContainer;
    }
}
