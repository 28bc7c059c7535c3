/*
 * Loads a UTF-16 label table in which the first row names the languages and each later row holds
 * one label in every language, with cells separated by tabs or "<CMR>". Translations are served
 * from the column given by LanguageID, which is read from the registry the first time it is needed
 * and written back whenever it is set. Labels can be found by row number, by matching the existing
 * text to learn which column the interface was written in, or, for parameter names, through the
 * index supplied by ParametersInfo. ParametersInfo must be set before TranslateName is used for
 * any device other than DeviceAgility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace StarterView
{
  public class Languages
  {
    /// <summary>
    /// Holds one list per table row and one entry per language column; the header row is row 0.
    /// </summary>
    List<List<string>> langMatrix=new List<List<string>>();
    string regKey;
    const string regValueLanguage = "Language";
    ParameterInformation mInfoCentre;
    int languageID = -1;//not initialized
    public int OriginalLanguageID = -1;//set to -1 until we need it. This helps identify the system if a language gets switched.
    DeviceType DevType;

    public Languages(string FilePath, string RegKey,StarterView.DeviceType devType)
    {
      regKey = RegKey;
      DevType = devType;
      string text = File.ReadAllText(FilePath, Encoding.Unicode);
      string[] lines = text.Split(new string[] { "\r\n"}, StringSplitOptions.RemoveEmptyEntries);
      List<string> initialLines = new List<string>(lines);
      int expectedProcessed = 0;
      bool firstLine = true;
      bool isAppended = false;
      List<string> languageLine = null;
      // For DeviceAgility, the first five lines are removed before the header is read.
      if (devType == StarterView.DeviceType.DeviceAgility) initialLines.RemoveRange(0, 5);
      string line;
      lines = initialLines[0].Split(new string[] { "\t", "<CMR>" }, StringSplitOptions.None);
      foreach (string str in initialLines){
        // An empty cell between two tabs becomes "???" so that it still counts as a column.
        line = str.Replace("\t\t", "\t???\t");
        lines = line.Split(new string[] { "\t","<CMR>" }, StringSplitOptions.None);
        lines[0] = lines[0].Replace("nalogue", "nalog");// - due to the way itleft the word badly aligned and taking too much space
        if ((lines[0] == "Null") || (lines[0] == ">"))
        { continue; }
        // A row with fewer cells than the header is treated as continuing on the next line. That
        // line's first cell is joined to the last stored cell with "\r", and its other cells are
        // appended.
        if ((firstLine == false) && (lines.Length < expectedProcessed))
        {
          if (isAppended == true)
          {//Item: CMR is used  3+ times in one cell
            languageLine[languageLine.Count - 1] += "\r" + lines[0];//just items (\t) are replaced across array
            for (int i = 1; i < lines.Length; i++) languageLine.Add(lines[i]);
          }
          else
          {
            languageLine = new List<string>(lines);
          }
        }
        else
        {
          languageLine = new List<string> (lines);
        }
        if (languageLine.Count < expectedProcessed) { isAppended = true; continue; } else { isAppended = false; }
        for (int i = 0; i < languageLine.Count; i++)
        {
          languageLine[i]=languageLine[i].Trim('"');
          // Blank cells copy the first column, so every row has a value in every language.
          if (languageLine[i] == "") languageLine[i]=languageLine[0];//will add in datapoints that are missing
        }
        langMatrix.Add(languageLine);
        if (firstLine == true)
        {
          LanguageList = new List<string>();
          foreach (string language in langMatrix[0])
          {//this should guard against <CMR> usage in the header row.
            // Only the text before the first '-' of each header cell is kept as the language name,
            // and the number of names sets how many cells a full row must have.
            LanguageList.Add(language.Split('-')[0]);
          }
          firstLine = false;
          expectedProcessed = LanguageList.Count;
        }
      }
    }

    public ParameterInformation ParametersInfo{
      get{return mInfoCentre;}
      set{mInfoCentre = value;}
    }
    public int LanguageID
    {
      // The registry is read only on first use; after that the cached value is returned.
      get{
        if (languageID == -1)
          languageID = RegedLanguage;
        return languageID;
      }
      // Setting the language also writes it to the registry, so the choice is kept between runs.
      set {RegedLanguage = value; languageID = value;}
    }
    
    /// <summary>
    /// Returns the row's text in the current language, or "" when the row number is past the end of
    /// the table.
    /// </summary>
    public string Lookup(int id)
    {
      string putStr;
      if (id >= langMatrix.Count)
        putStr = "";
      else
        putStr = langMatrix[id][LanguageID];
      return putStr;
    }
    public string Lookup(int language, int id)
    {
      // Changes the current language, and therefore the stored registry value, as a side effect.
      LanguageID = language; return Lookup(id);
    }
    public string Lookup(String CurrentLabel)
    {
      // On the first call, the columns are searched in order for an exact match, and the first
      // column found becomes the reference language for every later call.
      if (OriginalLanguageID == -1)
      {
        for (int c = 0; c < langMatrix[0].Count; c++)
        {
          for (int r = 0; r < langMatrix.Count; r++)
          {
            if (langMatrix[r][c] == CurrentLabel)
            {
              OriginalLanguageID = c;
              return (langMatrix[r][LanguageID]);
            }
          }
        }
      }
      if (LanguageID != OriginalLanguageID && OriginalLanguageID != -1)
      {
        //now look for the original string (and return the updated one).
        for (int r = 0; r < langMatrix.Count; r++)
        {//search for equality along the reference coulumn (original lanuage)
          if (langMatrix[r][OriginalLanguageID] == CurrentLabel)
          {
            // An empty translation ends the search, and the label is returned unchanged.
            if (langMatrix[r][LanguageID] == "")
            {
              //We'll fail into the return below
              break;
            }
            return langMatrix[r][LanguageID];
          }
        }
      }
      //fail-safe incase the value is not listed.
      return CurrentLabel;
    }

    public List<string> LanguageList
    {
      get;
      private set;
    }

    static string  lastName="";
    /// <summary>
    /// Row numbers come from LanguageTableIndex plus 2, and index 0 or an empty result falls back
    /// to DefaultName. An unknown PNU that is a multiple of 64 uses nameDefault. Any other unknown
    /// PNU reuses the name stored by the latest multiple of 64; that name is kept in a static field
    /// shared by all instances, so call order matters.
    /// </summary>
    public string TranslateName(int PNU, string nameDefault)
    {
      string nameTranslation = "";
      if (DevType == DeviceType.DeviceAgility)
      {
        nameTranslation = Lookup(nameDefault);
      }
      else
      {
        if (mInfoCentre.HasPnu(PNU))
        {
          try
          {
            int langIndex = mInfoCentre.LanguageTableIndex(PNU);
            nameTranslation = Lookup(langIndex + 2);
            if (nameTranslation == "" || langIndex == 0) nameTranslation = mInfoCentre.DefaultName(PNU);//fall back to default if empty (which would only happen, if a new PNU were added)
            nameTranslation = nameTranslation.Replace("<lf>", "");
          }catch{
            nameTranslation = nameDefault;
          }
        }
        else
        {
          if (PNU % 64 == 0)
            nameTranslation = nameDefault;
          else nameTranslation = lastName;
        }
        if (PNU % 64 == 0) lastName = nameTranslation;
      }
      return nameTranslation.Trim();
    }
    //End of Public section

    // Start of private
    private int RegedLanguage
    {
      get
      {
        int iReturn;
        // When the registry key is missing, the value is null and the cast throws; the catch then
        // writes 0 and returns 0.
        try { iReturn = (int)Microsoft.Win32.Registry.GetValue(regKey, regValueLanguage, 0); }
        catch { RegedLanguage = 0; iReturn = 0;}//on an error, lets create it
        return iReturn;
      }
      set{ Microsoft.Win32.Registry.SetValue(regKey, regValueLanguage, value); }
    }

  }


}
