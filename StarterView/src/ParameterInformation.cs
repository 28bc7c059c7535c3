/*
 * Loads a device parameter table, an optional application text and an optional trip-range file
 * into lookup structures, then answers display queries about parameters and trip codes. The
 * parameter file is read as Latin-1 text with one row per line and columns separated by "<CMR>".
 * Its header row names the columns, and each data row is stored three ways: all columns in
 * pnuMatrix by number, the number in pnuLookUp by name, and a ParameterDescriptor in
 * ParamDescriptorTable. For a query, lookUp renders a stored row as "header : value" lines, and
 * LookUpToList parses those lines back into filtered, translated display rows. Every query depends
 * on the constructor having read the header row into Headers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.AccessControl;
using System.Windows.Forms;


namespace StarterView
{
    public class ParameterInformation
    {
		/// <summary>
		/// Column indexes into a Synergy data row. Rows are padded to the header width, so index 42
		/// exists whenever the header has at least 43 columns.
		/// </summary>
		private const int SGY_PARAM_MODBUS			= 1;	
		private const int SGY_PARAM_DEF_ENGLISH		= 3;
		private const int SGY_PARAM_MAJOR_GROUP		= 8;
		private const int SGY_PARAM_PERMISION		= 22;
		private const int SGY_PARAM_FORMAT			= 40;
		private const int SGY_PARAM_LANGIDX			= 51;
		private const int SGY_PARAM_NOTE			= 42;

		/// <summary>
		/// Column indexes into an Agility data row after its first column has been removed.
		/// </summary>
		private const int AGY_PARAM_MODBUS			= 0;
		private const int AGY_PARAM_DEF_ENGLISH		= 1;
		private const int AGY_PARAM_WORD_SIZE		= 9;
		private const int AGY_PARAM_FORMAT			= 10;
		private const int AGY_PARAM_PERMISION		= 11;
		private const int AGY_PARAM_MAJOR_GROUP		= 29;


		/// <summary>
		/// Maps numeric text indexes to display strings. Code columns are looked up through it in
		/// LookUpToList.
		/// </summary>
		Languages Translator;
		/// <summary>
		/// Set from the Agility header row only.
		/// </summary>
		string AGYMenuVersion;

		/// <summary>
		/// Returns a new array in which each non-overlapping occurrence of pattern, scanned left to
		/// right, is replaced. An empty pattern returns the input array itself. Example: input
		/// {1,2,2,3}, pattern {2,2}, replacement {9}: i=0 copies 1, i=1 matches and adds 9, the
		/// skip plus i++ makes i=3, which ends the scan, and the tail loop copies 3, giving
		/// {1,9,3}.
		/// </summary>
		static byte[] Replace(byte[] input, byte[] pattern, byte[] replacement)
		{
			if (pattern.Length == 0)
				return input;

			var result = new List<byte>();

			//Replace all occurances of the pattern in the input with the replacement
			int i = 0;
			for (; i <= input.Length - pattern.Length; i++)
			{
				bool found = true;
				for (int j = 0; j < pattern.Length; j++)
				{
					if (input[i + j] != pattern[j])
					{
						found = false;
						break;
					}
				}

				if (found)
				{
					result.AddRange(replacement);
					// Moves past the match, allowing for the loop's own i++.
					i += pattern.Length - 1;
				}
				else
				{
					result.Add(input[i]);
				}
			}

			//Add the remaining bytes from the input
			for (; i < input.Length; i++)
				result.Add(input[i]);

			return result.ToArray();
		}		


		private void ShowPageBreaks(byte[] raw)
		{
			Dictionary<byte, int> ascii = new Dictionary<byte, int>();
				
			for (int i=0; i< raw.Length; i++)
			{ 
				if (ascii.ContainsKey(raw[i])) ascii[raw[i]]++;
				else ascii.Add(raw[i], 1);
			}
		}

		


		/// <summary>
		/// Parameter number text mapped to all columns of its row. A repeated number gets a suffix,
		/// so a third "100" row is stored under "100-2".
		/// </summary>
		public Dictionary<string, List<string>> pnuMatrix = new Dictionary<string, List<string>>();
		/// <summary>
		/// Parameter name mapped to parameter number. LookUpToList(string) searches it.
		/// </summary>
		public Dictionary<string, uint> pnuLookUp = new Dictionary<string, uint>();
		/// <summary>
		/// Keyed by the numeric Modbus value. Only the first descriptor for a number is kept.
		/// </summary>
		private Dictionary<int, ParameterDescriptor> ParamDescriptorTable = null;
		private List<TripDescription> TripDescriptors = new List<TripDescription>();
		/// <summary>
		/// Keys containing any of these are shown even though they contain "MM" from the exclude
		/// list.
		/// </summary>
		private List<string> includeList = new List<String>(new string[] { "Min MM 1", "Min MM 2", "Max MM 1", "Max MM 2" });
		private List<string> excludeList = new List<String>(new string[] { "Menu", "Ignore", "MM", "multi", "Profi", "Format" });

		/// <summary>
		/// Reads both files in full during construction. If a descriptor cannot be built, the
		/// constructor shows an error box and returns early, so later rows and the trip file are
		/// not read.
		/// </summary>
		public ParameterInformation(string paramfilepath, string applicationfilepath, string tripFilePath, Languages translator,DeviceType Device) {
		

			
				Translator = translator;
				ParamDescriptorTable=new Dictionary<int, ParameterDescriptor>();
				ClearParamDescTable();


			
			string data = System.IO.File.ReadAllText(paramfilepath, Encoding.GetEncoding("iso-8859-1"));

			string application = "";
			

			if (applicationfilepath != "") { 
				application = System.IO.File.ReadAllText(applicationfilepath, Encoding.GetEncoding("iso-8859-1"));
				application = application.Replace("\r\n", "<cmr>");
			}
			// Normalises degree signs. "Â°" is the UTF-8 degree sign decoded as Latin-1.
			data = data.Replace('ø', '°');

			data = data.Replace("Â°", "°");
 
			string[] sep = new string[] { "\r\n" };
			// Splitting with RemoveEmptyEntries drops blank lines before any row counting.
			string[] lines = data.Split(sep, StringSplitOptions.RemoveEmptyEntries);
			List<string> lines_as_list = new List<string>(lines);
			// Agility files carry five preamble rows before the header and Synergy files none. The
			// loop below takes the last of these rows as the header.
			int header_rows_to_remove = ((Device == DeviceType.DeviceSynergy) ? 1 : 6);
			int count = 0;
			int number_of_params = 0;
			foreach (string s in lines_as_list)
			{
				count++;
				char[] trimchar = { '\t','\r'};
				string ss = s.TrimEnd(trimchar);
				
				// A single Replace pass leaves ",," inside ",,,", so the loop repeats until none
				// remain.
				while (ss.Contains(",,"))
					ss = ss.Replace(",,", ",None,");
				

				sep = new string[] { "<CMR>" };
				lines = ss.Split(sep, StringSplitOptions.None);
				if (header_rows_to_remove > 0)
				{
					
					// Post-decrement: with 6 rows to remove, rows 1 to 5 are skipped and row 6 is
					// handled as the header. With 1, the first row is the header.
					if (header_rows_to_remove-- > 1) continue;
					number_of_params = lines.Length;
					// Agility column names are renamed to the Synergy names that LookUpToList
					// switches on, such as "Min", "Max", "Note" and "Modbus".
					if (Device == DeviceType.DeviceAgility)
					{
						lines = lines.Where(x => x != lines[0]).ToArray();
						for (int i = 0; i < lines.Length; i++)
						{
							string correctparamheader = lines[i];
							switch (correctparamheader)
							{
								case "PNU":	correctparamheader="Modbus";
									break;
								case "Description1": correctparamheader="Description";
									break;
								case "Description2": correctparamheader="Function 1";
									break;
								case "Description3": correctparamheader="Function 2";
									break;
								case "Modbus Enum": correctparamheader="Note";
									break;
								case "ModbusMin": correctparamheader="MinCode";
									break;
								case "ModbusMax": correctparamheader="MaxCode";
									break;
								case "ModbusDefault": correctparamheader="DefaultCode";
									break;
								case "KeypadMin": correctparamheader="Min";
									break;
								case "KeypadMax": correctparamheader="Max";
									break;
								case "KeypadDefault": correctparamheader="Default";
									break;
							}
							lines[i] = correctparamheader;
						}
						Headers = new List<string>(lines);
						AGYMenuVersion = Headers[0];
						Headers.RemoveAt(0);
					}
					// lookUp pairs Headers with row values by position.
					Headers = new List<string>(lines);
					continue;
						
				}
				else
				{
					// Pads short rows with null or cuts long rows to the header width, so fixed
					// column indexes stay in range.
					Array.Resize<string>(ref lines, number_of_params);
				}


				List<string> row = new List<string>(lines);
				// Rows whose first column is empty or "XXX" are ignored.
				if (row[0] != null && row[0] != "" && row[0] != "XXX")
				{
					int incrementer = 1;
					string param_key = row[1];
					
					if (Device == DeviceType.DeviceAgility)
					{
						// Drops the same leading column that the header lost, keeping values
						// aligned with Headers.
						row.RemoveAt(0);
                        param_key = row[0];
					}
					

					while (pnuMatrix.ContainsKey(param_key)) 					
						param_key =row[Device == DeviceType.DeviceAgility ? 0 : 1]+"-"+incrementer++;
					
					if (Device == DeviceType.DeviceSynergy)
					{ 
						// Parameter 19200 gets the application file text, with line breaks encoded
						// as "<cmr>", in place of its Note column.
						if (param_key == "19200") {
							row[SGY_PARAM_NOTE] = application; 
						}
					}
					


					pnuMatrix.Add(param_key, row);
					if (Device == DeviceType.DeviceAgility)
					{
						// Duplicate Agility names are made unique by appending dots, so a second
						// "Speed" becomes "Speed.".
						string key = row[1];
						while (pnuLookUp.ContainsKey(key)) key = key + ".";
						pnuLookUp.Add(key, uint.Parse(row[0]));
					}
					else
					{ 
						// Synergy rows with "0" in column 2 stay in pnuMatrix but get no name
						// lookup and no descriptor.
						if (row[2] =="0") continue;
						row[3] = row[3].Replace("<lf>", "");
						// For Synergy names the first row wins and later duplicates are not added.
						if (!pnuLookUp.ContainsKey(row[3])) pnuLookUp.Add(row[3], uint.Parse(row[1]));
					}
					try
					{
						Helper.dataType dt = Helper.dataType.Unknown;
						if (Device == DeviceType.DeviceAgility)
						{
							switch (row[AGY_PARAM_FORMAT])
							{
								case "wTypeW16" : dt = Helper.dataType.Uint16; break;
								case "wTypeW32": dt = Helper.dataType.Uint32; break;
								case "wTypeSW16": dt = Helper.dataType.Int16; break;
								case "wTypeHrsMinsSeconds": dt = Helper.dataType.AGYHourMinuteSeconds; break;
								case "wTypeYearMonthDay": dt = Helper.dataType.AGYYearMonthDay; break;
								case "wTypeSecondsmSecs": dt = Helper.dataType.AGYSecondsmS; break;
								case "wTypeChr4": dt = Helper.dataType.Octet4; break;
								case "wTypeChr8": dt = Helper.dataType.Octet8; break;
								case "wTypeChr7": dt = Helper.dataType.Octet7; break;
								case "wTypeHex4": dt = Helper.dataType.Hex4; break;
								default:dt = Helper.dataType.Unknown; break;
							}
							AddPNUDescriptor(row[0], "0", row[1].Trim(new char[] { '"' }), row[AGY_PARAM_MAJOR_GROUP], row[AGY_PARAM_PERMISION],row[AGY_PARAM_WORD_SIZE],dt);
						}
						else {
							// The format text is lowercased and cut at the first ')' before
							// matching. Any text containing "highbyte" is treated as a signed
							// temperature.
							string size_in_bytes = row[SGY_PARAM_FORMAT].ToLower();
							size_in_bytes = size_in_bytes.Split(new char[] { ')' })[0];
							if (size_in_bytes.Contains("highbyte")) size_in_bytes = "16 bit temp";
							switch (size_in_bytes.Trim())
							{
								case "":
								// The size is in 16-bit words, so "32 bit unsigned" gives "2" and
								// "6 bytes" gives "3". An empty format counts as 16-bit unsigned.
								case "16 bit unsigned": size_in_bytes = "1"; dt = Helper.dataType.Uint16; break;
								case "8 bit unsigned": size_in_bytes = "1"; dt = Helper.dataType.Uint16; break;
								case "32 bit unsigned": size_in_bytes = "2"; dt = Helper.dataType.Uint32; break;
								case "6 bytes": dt = Helper.dataType.DateTime; size_in_bytes = "3"; break;
								case "16 bit temp": dt = Helper.dataType.Int16Temperature; size_in_bytes = "1"; break;
								default: size_in_bytes = "1"; dt = Helper.dataType.Unknown; break;
							}
							AddPNUDescriptor(row[1], row[SGY_PARAM_LANGIDX], row[3].Trim(new char[] { '"' }), row[8], row[SGY_PARAM_PERMISION],size_in_bytes,dt);
						}
					}
                    catch
                    {
						// Line numbers count non-empty lines, header rows included.
						MessageBox.Show("Parameter info file corrupted at line " + count.ToString() + "\n\rAdvise re-install of Startview",  "Deployment error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
                    }
                }
			}				
				
				
			if (tripFilePath!="")
			{ 
				data = System.IO.File.ReadAllText(tripFilePath, Encoding.GetEncoding("iso-8859-1"));
				sep = new string[] { "\r\n" }; 
				lines = data.Split(sep, StringSplitOptions.RemoveEmptyEntries);
				lines_as_list = new List<string>(lines);
				// The first six lines of the trip file are treated as a preamble.
				lines_as_list.RemoveRange(0, 6);
				TripDescriptors = new List<TripDescription>();
				foreach (string s in lines_as_list)
				{
					TripDescription td = new TripDescription(s);
					if (td.IsValid) TripDescriptors.Add(td);
				}
				
			}
			
	
		}


		/// <summary>
		/// Returns the first range, in file order, that contains the code, or null.
		/// </summary>
		public TripDescription TripGroupDescription(int TripCode)
		{
			foreach (TripDescription td in TripDescriptors)
			{
				if (td.InRange(TripCode)) return td;
			}
			return null;
		}

		/// <summary>
		/// Example: "150" in a range named "Overcurrent" gives "Overcurrent (150)". Codes in no
		/// range come back unchanged, and non-numeric text makes int.Parse throw.
		/// </summary>
		public string RenderTripCode(string TripCode)
		{
			TripDescription td= TripGroupDescription(int.Parse(TripCode));
			if (td != null)
			{
				TripCode = td.Name + " (" + TripCode + ")";
			}
			return TripCode;

		}


		#region ParamDescriptor

		public void ClearParamDescTable()
		{
			ParamDescriptorTable = new Dictionary<int, ParameterDescriptor>();
		}
		/// <summary>
		/// Adds only when the Modbus number is not already present.
		/// </summary>
		public void AddPNUDescriptor(int Modbus, int LangIdx, string defaultEnglish, ParameterDescriptor.FuncitonGroup fgroup)
		{
			if (!ParamDescriptorTable.ContainsKey(Modbus))
				ParamDescriptorTable.Add(Modbus, new ParameterDescriptor(Modbus, LangIdx, defaultEnglish,fgroup));
		}
		/// <summary>
		/// Rows whose Modbus text is not an integer are silently skipped. A language index that
		/// does not parse becomes 0.
		/// </summary>
		public void AddPNUDescriptor(string strModbus, string strLangIdx, string defaultEnglish, string sgroup, string permisions, string size_words, Helper.dataType dtype)
		{
			int Modbus;
			if (int.TryParse(strModbus, out Modbus))
			{
				int LangIdx;
				if (!int.TryParse(strLangIdx, out LangIdx))
					LangIdx = 0;
				if (!ParamDescriptorTable.ContainsKey(Modbus))
					ParamDescriptorTable.Add(Modbus, new ParameterDescriptor(Modbus, LangIdx, defaultEnglish, sgroup, permisions,size_words,dtype));

			}
		}

		public bool HasPnu(int PNU) { return ParamDescriptorTable.ContainsKey(PNU); }
		

		/// <summary>
		/// Unlike LookUpGroup, these indexers throw for an unknown PNU, so callers should check
		/// HasPnu first.
		/// </summary>
		public int LanguageTableIndex(int PNU)	{ return ParamDescriptorTable[PNU].LangIdx;	}
		public string DefaultName(int PNU) { return ParamDescriptorTable[PNU].DefaultString; }
		public ParameterDescriptor.FuncitonGroup  LookUpGroup(int PNU)
		{
			if (ParamDescriptorTable.ContainsKey(PNU)) return ParamDescriptorTable[PNU].FGroup;
			else return ParameterDescriptor.FuncitonGroup.FnGrpUnAssigned;
		}

		public ParameterDescriptor  LookUpElement(int PNU)
		{
			ParameterDescriptor pResult=null;
			if (ParamDescriptorTable.ContainsKey(PNU)) pResult= ParamDescriptorTable[PNU];
			return pResult;
		}

		#endregion

		/// <summary>
		/// Stays null until the constructor reads a header row.
		/// </summary>
		public List<string> Headers { get; set; } 


		/// <summary>
		/// Builds one "header : value" line per column. A "MultipleMenu" column is skipped but
		/// still advances the value index, and output stops when the row has fewer values than
		/// headers. For an unknown key it returns a "No Details for PNU" message, which
		/// LookUpToList detects by substring.
		/// </summary>
		private string lookUp(uint pnu)
		{
			string strResult = "";
			string key = pnu.ToString();
			if (pnuMatrix.ContainsKey(key))
			{
				int valRowNumber = 0;
				foreach (string s in Headers)
				{
					if (s== "MultipleMenu") { valRowNumber++; continue; }
					if (valRowNumber >= pnuMatrix[key].Count) break;
					strResult +=  s + " : " + pnuMatrix[key][valRowNumber] + "\r\n";
					valRowNumber++;
				}
				return strResult;
				

			}
			else return "No Details for PNU " + key;
		}

		/// <summary>
		/// Matching is by substring, and the include list is checked before the exclude list.
		/// </summary>
		private bool ItemAllowed(string itemDescription)
		{
			foreach (string itm in includeList) if (itemDescription.Contains(itm)) return true;
			foreach (string exclude in excludeList) if (itemDescription.Contains(exclude)) return false;

			return true;

		}

		public Dictionary<string, ParamDetailRow> LookUpToList(string pnuName)
		{
			if (pnuLookUp.ContainsKey(pnuName))  return LookUpToList(pnuLookUp[pnuName]);
			else
			{ // check for trimmed dimple, retry...
				if (pnuName.Contains("(") && pnuName.Contains(")"))
				{
					// Removes the bracketed part and joins the pieces, so "Motor (A)" becomes
					// "Motor" and "A (x) B" becomes "AB".
					pnuName = pnuName.Split(new char[] { '(' })[0].TrimEnd() + pnuName.Split(new char[] { ')' })[1].Trim();
				}
				if (pnuLookUp.ContainsKey(pnuName))  return LookUpToList(pnuLookUp[pnuName]);
				else return null;
			}
		}
		
		
		/// <summary>
		/// Converts the rendered row back into display rows keyed by column name, keeping only the
		/// first row for each key. Min, MM and Modbus values are captured as the lines are read, so
		/// the binary Note mapping and the Max override only see values from columns that come
		/// earlier in the header order.
		/// </summary>
		public Dictionary<string,ParamDetailRow> LookUpToList(uint pnu)
		{
            string l = lookUp(pnu);
            Dictionary<string, ParamDetailRow> resultList = new Dictionary<string, ParamDetailRow>();
            string min = "Small?", max = "Big?", mmmin = "?", mmmax = "?", name = "?";
			string modbus_code = "";
            if (!l.Contains("No Details for PNU"))
            {
                string[] detail_lines = l.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < detail_lines.Length; i++)
                {
                    string s = detail_lines[i];
					// A Function 1 value that holds two "x : y" halves joined by "<lf>" becomes
					// two rows. The next line is then skipped.
					if (s.Contains("Function 1") && s.Contains("<lf>"))
                    {
                        string[] tag = s.Split(new string[] { "<lf>" }, StringSplitOptions.None);
                        tag[0] = tag[0].Replace("Function 1 :", "").Trim();
                        if (tag.Length == 2 && tag[0].Contains(":") && tag[1].Contains(":"))
                        {
                            resultList.Add(".." , new ParamDetailRow("..", tag[0]));
                            resultList.Add(".. ", new ParamDetailRow(".. ", tag[1]));
                            i++;
                            continue;
                        }
                    }
                    // Splitting on ':' keeps only a second colon-separated part as part of the
                    // value. Any further parts are dropped.
                    string[] desc = s.Split(':');
                    if (ItemAllowed(desc[0]))
                    {
                        string key = desc[0].Trim();
                        string value = desc[1].Trim().Replace("\"\"", "'").Replace("\"", "").Replace("<lf>", "");
						if (desc.Length > 2) value += " : " + desc[2].Trim().Replace("\"\"", "'").Replace("\"", "");
						if (key.Contains(" code"))
                            {
                                key = key.Replace(" code", "");
                                if (Helper.IsNumeric(value))
                                {
									string lookup="";
                                    // Code values index the translation table with an offset of 2,
                                    // so code 15 looks up entry 17. A code whose lookup is empty
                                    // or fails produces no row.
                                    try {lookup = Translator.Lookup(int.Parse(value) + 2); }
									catch { lookup = ""; }
									if (lookup != "")
                                    {
                                        value = lookup;
                                        // A translated name is never added as a row. If it matches
                                        // an existing key, the whole scan stops there.
                                        if (key == "Name")
                                        {
                                           
                                            if (resultList.ContainsKey(value))
                                            {
                                                break;                                              
                                            }
                                            continue;
                                        }

                                    }
                                    else continue;
                                }
                            }
                            else if (!(value == "None" || value == ""))
                            {
                                switch (key)
                                {
                                    case "Name":
                                        name = value; break;
                                    case "Min MM 1":
                                    case "Min MM 2": mmmin = value.Split(new char[] { '(' })[0].Replace(" ", ""); break;
                                    case "Max MM 1":
                                    case "Max MM 2": mmmax = value.Split(new char[] { '(' })[0].Replace(" ", ""); break;
                                    case "Min": min = value.Replace(" ", ""); break;
                                    case "Max": 
										if ((modbus_code == "9088" || modbus_code == "9728") && key=="Max") value = "100"; //trying to fix spike11 problem
										max = value.Replace(" ", ""); break;
                                    case "Note":
                                        // Rewrites a binary note as "value=text" pairs. The "#@#"
                                        // prefix turns Contains into a starts-with test of the
                                        // ".." text against min, which decides which of the MM min
                                        // and max values labels each text.
                                        if (value.Contains("Binary") && resultList.ContainsKey("..") && resultList.ContainsKey(".. "))
                                        {
                                            
                                            if (("#@#" + resultList[".."].Description).Contains("#@#" + min)) value = mmmin + "=" + resultList[".."].Description + "," + mmmax + "=" + resultList[".. "].Description;
                                            else value = mmmax + "=" + resultList[".."].Description + "," + mmmin + "=" + resultList[".. "].Description;
                                            value = value ?? "" ;
                                        }
                                        break;
									case "Modbus": modbus_code = value;break;
                                    default:
                                        // Function and Description columns get dot-only keys of
                                        // different lengths, so they stay distinct keys while
                                        // ParamDetailRow trims the displayed item.
                                        key = key.Replace("Function 1", "..");
                                        key = key.Replace("Function 2", ".. ");

                                        key = key.Replace("Description3", "..  ");
                                        key = key.Replace("Description4", "..   ");
                                        key = key.Replace("Description5", "..    ");
                                        key = key.Replace("Description6", "..     ");
                                       break;
                                }
                            }
                        if (!resultList.ContainsKey(key))
                        {
                            resultList.Add(key, new ParamDetailRow(key, value));
                        }
                    }
                }
            }
            return resultList;
		}


  }

	/// <summary>
	/// Item and Description are trimmed on construction, so a null argument throws.
	/// </summary>
	public class ParamDetailRow
    {
		public string Item { get; set; }
		public string Description { get; set; }
		public ParamDetailRow(string name, string value)
        {
			Item = name.Trim();
			Description = value.Trim();
        }
    }

	public class TripDescription
    {
        /// <summary>
        /// Parses a "&lt;CMR&gt;"-separated line whose first field is "min-max", whose third field
        /// is the name and whose fourth to sixth fields are descriptions. A line with an empty
        /// first field is marked invalid and left unparsed.
        /// </summary>
        public TripDescription(string textLine)
        {
            string[] names = textLine.Split(new string[] { "<CMR>" }, StringSplitOptions.None);
			IsValid = names[0] != "";
            if (IsValid)
            {
                Min = int.Parse(names[0].Split(new char[] {'-'})[0]);
                Max = int.Parse(names[0].Split(new char[] { '-' })[1]);
                Name = names[2];
                Description = new List<string>();
                for (int i = 3; i < 6; i++) Description.Add(names[i]);
            }
        }
		public bool IsValid { get; private set; }
		public string Name { get; private set; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public List<string> Description { get; private set; }
		/// <summary>
		/// Both bounds are inclusive, so a "100-199" entry matches 100 and 199.
		/// </summary>
		public bool InRange(int TripCode)
        {
            return (TripCode <= Max && TripCode >= Min);
        }
    }

}
