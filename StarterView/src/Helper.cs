/*
 * Converts between the raw register text exchanged with a device (space-separated hex bytes, or a
 * single "0x" number) and the values shown in a parameter grid, steered by a dataType format code
 * and a ParameterItem's scale, offset, units and notes. ParseValue splits the text into bytes,
 * assembles them most-significant first for the format, and hands numbers to
 * NumberToCellRepresentation, which maps enumerated codes to labels, applies scale and offset, and
 * appends units. ValueEncode runs the reverse path: it maps labels back to codes, undoes scale and
 * offset, and emits lowercase hex bytes. The date helpers pack and unpack two device encodings: a
 * day count since 1984-01-01 with milliseconds of the day, and packed AGY bit fields.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace StarterView
{
  /// <summary>
  /// Every member is static, so the lists and fields below are shared by the whole program rather
  /// than held per instance.
  /// </summary>
  public static class Helper
  {
    public static int TicksCellIdx;

    /// <summary>
    /// Extension method that is true only when the whole string parses as a float under the current
    /// culture; null or empty text gives false.
    /// </summary>
    public static bool IsNumeric(this string s)
    {
      float output;
      return float.TryParse(s, out output);
    }

    /// <summary>
    /// Members carry explicit, non-consecutive numbers, so any code that casts an integer format
    /// code to this enum depends on these values staying unchanged.
    /// </summary>
    public enum dataType
    {
      Unknown = 0,
      Int16 = 3,
      Uint8 = 5,
      Uint16 = 6,
      Uint32 = 7,
      Int16Temperature = 8,
      VisibleString = 9,
      OctetString = 10,
      DateTime = 12,
      AGYYearMonthDay = 20,
      AGYHourMinuteSeconds = 21,
      AGYSecondsmS = 22,
      Octet4 = 30,
      Octet8 = 31,
      Octet7 = 32,
      Hex4 = 44,
      N2 = 113,
      V2 = 115,
      T2 = 118,
      T4 = 119,
      D2 = 120
    }

    #region >>> device & modbus <<<
    /// <summary>
    /// Because we are supporting two different revision paths (former is being deprecated) I've implemented a version string
    /// </summary>
    /// <param name="inValue">The numeric representation of firmware revision</param>
    /// <returns>A more representative formated version string</returns>
    public static string CnvVer200toVerUSB(string inValue)
    {
      // Maps exact firmware numbers to release names; a number that is not listed falls through to
      // the numeric rules below.
      Dictionary<string, string> pairs = new Dictionary<string, string>()
      {//Only contains vlaues up to the break between convesions. The non listed are the <2.0 naming convention (V###), the listed are correct, but we need a place to look.
        {"2033700", "V022"},
        {"2033900","V028"},
        {"2034300","V030"},
        {"2035600","V034"},
        {"2040800","V037"},
        {"2040900","V038"},
        {"2041000","V040 or V041"},
        {"2041200","V042"},
        {"2050900","V044 or V045"},
        {"2061000","V049"},
        {"2061400","V053"},
        {"2061600","V055 V5502 or V5504"},
        {"2061700","V5506"}
      };
      // An exact table hit always wins, even over the beta and numbering rules that follow.
      if (pairs.ContainsKey(inValue)) { return pairs[inValue]; }
      else
      {
        // int.Parse throws on non-digit input, and nothing here catches it. An unlisted value
        // below 2070000 is reported as unknown; from there up, any value not ending in "00" is
        // reported as a beta, for example "2071234" becomes "Unreleased Beta =2071234".
        if (int.Parse(inValue) < 2070000) { return "Unknown (fw-" + inValue + ")"; }
        else if (inValue.Substring(inValue.Length - 2, 2) != "00") { return "Unreleased Beta =" + inValue; }
        else
        {
          // Takes digits 1 to 4 and adds 5000; for example "2071200" gives "0712", which is 712,
          // plus 5000, producing "V5712".
          return "V" + (int.Parse(inValue.Substring(1, 4)) + 5000).ToString();
        }
      }
    }

    /// <summary>
    /// Returns how many 16-bit words a format occupies by taking its bit width and dividing by 16;
    /// any code not listed counts as 16 bits.
    /// </summary>
    public static int NumberOfWordsInFormat(dataType FormatCode)
    {
      int length = 0;
      switch (FormatCode)
      {
        case dataType.Uint8: length = 8; break;
        case dataType.Uint32:
        case dataType.T4: length = 32; break;//4-byte/32-bit
        case dataType.DateTime: length = 48; break;//6-byte/48-bit
        case dataType.Int16:
        case dataType.Uint16:
        case dataType.N2:
        case dataType.V2:
        case dataType.T2:
        case dataType.D2: length = 16; break;
        default:
          length = 16; break;
      }
      // Integer division gives 32/16 = 2 and 48/16 = 3, while Uint8's 8/16 = 0 is raised to one
      // word by the next line, so the result is never zero.
      length = length / 16;
      if (length == 0) { length = 1; }
      return length;
    }

    /// <summary>
    /// Returns the value untouched, not even converted to a string, when the item has no info.
    /// Otherwise the order is: on/off pair, then an enumerated notes table, then scaling, then
    /// formatting and units. The enumerated and on/off paths return early, so they never get units.
    /// </summary>
    public static object NumberToCellRepresentation(object value, ParameterItem PI)
    {
      if (PI.HasInfo)
      {//scale, offset, format, and units.
        // Applies when notes are "None" and Min holds a word such as on or yes: zero shows Min and
        // any other value shows Max.
        if ((PI.Notes == "None") && (IsBinaryMessage(PI.Min)))
        {//for anything, that has a pair of options, use that, otherwise, use math on the default.
          if (Convert.ToInt16(value) == 0) { return PI.Min; } return PI.Max;
        }
        // Notes are split on commas, unless they contain "<cmr>", in which case that marker is the
        // separator, so labels may contain commas.
        string[] pieces = PI.Notes.Split(new char[] { ',' });
        if (PI.Notes.Contains("<cmr>")) { pieces = PI.Notes.Split(new string[] { "<cmr>" }, StringSplitOptions.None); }//< cmr > is the <CMR> expanded
        // Treats notes of the form code=label[:extra] as a lookup table. For example, with notes
        // "0=Off,1=On:running" and value 1, this returns "On". A value with no matching code
        // returns Min, and scaling is skipped.
        if ((pieces.Length > 1) && (pieces[0].Contains('=')))
        {//if notes are set, then we don't need scale (that is purely for scaling meassurements)
          for (int i = 0; i < pieces.Length; i++)
          {
            if (pieces[i].Split('=')[0].Trim() == value.ToString()) { return pieces[i].Split('=')[1].Split(':')[0].Trim(); }//choose what we already have.
          }
          return PI.Min;//return the min by default.
        }
        else if (PI.Scale != 1.0D)
        {//we should test for a positive number, because switches don't utilize this.
          // Computes raw times Scale plus Offset. With Scale below 1 the result becomes a double
          // rounded to 2 places: raw 1234 with scale 0.1 gives 123.4, later shown as "123.400".
          // With Scale of 1 or more it stays an integer: raw 5, scale 2, offset 3 gives 13.
          if ((value is Int16) || (value is UInt16))
          {
            value = Convert.ToInt32(value);
            //Scale should be used in the form of ((P/S)+O)
            if (PI.Scale<1) value = Math.Round(Convert.ToDouble(value) * PI.Scale, 2) + (double)PI.Offset;
            else value = (Int32)Math.Round(Convert.ToDouble(value) * PI.Scale) + (Int32)PI.Offset;//we will not be able to undo this.
          }
          else if ((value is Int32) || (value is UInt32))
          {
            // Uint8 values also arrive here, because ParseValue passes them as int. The fractional
            // case rounds to 3 places instead of 2.
            value = Convert.ToInt32(value);
            if (PI.Scale<1) value = Math.Round(Convert.ToDouble(value) * PI.Scale, 3) + (double)PI.Offset;
            else value = (Int32)Math.Round(Convert.ToDouble(value) * PI.Scale) + (Int32)PI.Offset;
          }
        }
        // Doubles always show three decimals, using the current culture's decimal separator; every
        // other type uses plain ToString.
        if (value is double) value = ((double)value).ToString("0.000");
        else value = value.ToString();//0.000 to specify exact thousands.
        // "None" is the marker for no units; any other text is appended after a single space.
        if (PI.Units != "None")
        {//add units to the end of number
          value = value + " " + PI.Units;
        }
      }
      return value;
    }

    /// <summary>
    /// Returns lowercase hex bytes, most significant first, separated by spaces. It returns "" for
    /// the input "-" or when parsing or conversion throws inside the try, and "???" for a format it
    /// does not handle. The label, binary and offset mapping happens before the try, so exceptions
    /// there reach the caller.
    /// </summary>
    public static string ValueEncode(dataType FormatCode, string val, ParameterItem PI)
    {
      string outString = "";

      val = val.Trim();

      // "-" is what ParseValue shows for empty raw data, so it encodes back to an empty string.
      if (val != "-")
      {
        ushort Num16;
        UInt32 Num32;
        DateTime dt;
        double Scale = 1;
        ushort Offset = 0;

        if (PI != null)
        {
          if (PI.HasInfo)
          {
            Scale = PI.Scale;//get all properties of communication...
            // This is the reverse of the notes lookup in NumberToCellRepresentation: the label
            // before any ':' is matched against the input, and the code becomes the new value. For
            // example, with notes "0=Off,1=On", the input "On" becomes "1". Unmatched input
            // becomes "0".
            if ((PI.Notes.Contains('=')) && (PI.Notes.Contains(',') || PI.Notes.Contains("<cmr>")))
            {
              string[] Descriptions = PI.Notes.Split(new char[] { ',' });
              if (PI.Notes.Contains("<cmr>")) Descriptions = PI.Notes.Split(new string[] { "<cmr>" }, StringSplitOptions.None);
              bool success = false;
              for (int i = 0; i < Descriptions.Length; i++)
                if (Descriptions[i].Split(new char[] { '=' })[1].Trim().Contains(":") ? Descriptions[i].Split(new char[] { '=' })[1].Trim().Split(new char[] { ':' })[0].Trim() == val : Descriptions[i].Split(new char[] { '=' })[1].Trim() == val)
                { val = Descriptions[i].Split(new char[] { '=' })[0].Trim(); success = true; break; }
              if (!success) val = "0";
            }
            // Turns the Min and Max words back into "0" and "1". T4 is excluded so that time text
            // is never replaced.
            if ((FormatCode != dataType.T4)&&((PI.Notes == "None" || PI.Notes.Contains("Binary"))))
            {// certain PNU map to on and off, or Yes and No, but the data that is sent back are 0 and 1. Be sure to set these if strings.
              if (val == PI.Min) val = "0";
              if (val == PI.Max) val = "1";
            }
            // Offset is a ushort, so it can only be subtracted, never added, in the 16-bit case
            // below.
            Offset = PI.Offset;
          }
        }
        try
        {
          byte Num8;
          ulong dtn;
          int tpn;
          UInt16 vps;
          switch (FormatCode)
          {
            case dataType.Int16:
            case dataType.Uint16://index 1
            case dataType.N2:
            case dataType.T2:
            case dataType.D2://unsigned
              // Only the text before the first space is parsed, so units shown in the cell are
              // dropped. As shown, the offset is removed first and then the scale undone: "123.4"
              // with scale 0.1 becomes 1234, and 13 with scale 2 and offset 3 becomes 5. T2 is
              // shown raw, so it is written raw. A negative Int16 wraps: -2 is written as "ff fe".
              double Num = double.Parse(val.Split(new char[]{' '})[0]);
              if (Scale != 1 && FormatCode != dataType.T2)//helps if we only process a nonunit value one time.
              {
                Num -= Offset;//used for Gov/Volt down... 0.36V - 36V
                if (Scale < 1) Num = Math.Round(Num * (1 / Scale)); else Num = Math.Round(Num / Scale);
              }
              Num16 = (UInt16)(int)Num;
              outString = String.Format("{0:x02} {1:x02}", (Num16 >> 8), (Num16 & 0xff));
              break;
            case dataType.Uint8://index 4
              // A single byte; values outside 0 to 255 throw and are caught, which yields "".
              Num8 = Byte.Parse(val);
              outString = String.Format("{0:x02}", Num8);
              break;
            case dataType.Uint32://index 9
              // With a scale, the number is parsed as a double, divided, and rounded. Without
              // one, 100000 becomes 0x000186A0, written as "00 01 86 a0".
              if (Scale != 1) Num32 = (uint)Math.Round(double.Parse(val.Split(new char[] { ' ' })[0]) / Scale); else Num32 = UInt32.Parse(val.Split(new char[] { ' ' })[0]);
              outString = String.Format("{0:x02} {1:x02} {2:x02} {3:x02}", (Num32 >> 0x18) & 0xff, (Num32 >> 0x10) & 0xff,(Num32 >> 8) & 0xff, Num32 & 0xff);
              break;
            case dataType.VisibleString://index 5
            case dataType.OctetString://index 6
            case dataType.Octet4://index 10
            case dataType.Octet8://index 11
            case dataType.Octet7://index 12
              // Each character is cast to a byte, which keeps only the low 8 bits of its UTF-16
              // code. Octet7 gets the fixed lead byte 41 first, and ParseValue skips that byte
              // when reading. Empty text becomes "00". The trailing space is removed by the final
              // Trim.
              if (FormatCode == dataType.Octet7) outString += "41 ";
              if (val == "") outString += "00";
              else foreach (char c in val) outString += String.Format("{0:x02} ", (byte)c);
              break;
            case dataType.DateTime://index 2
              // The date text is parsed with the current culture, converted to the 48-bit
              // day-and-millisecond form, and written as six bytes, most significant first.
              dt = Convert.ToDateTime(val);
              dtn = ConvertNetDateTimeToSynergyDateTime(dt);
              outString = String.Format("{0:x02} {1:x02} {2:x02} {3:x02} {4:x02} {5:x02}", (dtn & 0xff0000000000) >> 40, (dtn & 0xff00000000) >> 32, (dtn & 0xff000000) >> 24, (dtn & 0xff0000) >> 16, (dtn & 0xff00) >> 8, (dtn & 0xff));
              break;
            case dataType.T4:
              tpn = 0;
              try {
                // Time text becomes whole seconds: "1.02:00:00", or "1d 02:00:00" as shown, is
                // 93600, or 0x00016DA0, written as "00 01 6d a0". Text that fails to parse encodes
                // as zero instead of failing.
                tpn = (int)(TimeSpan.Parse(val.Replace("d ", ".")).TotalSeconds);
              } catch {
                tpn = 0;
              }
              outString = String.Format("{0:x02} {1:x02} {2:x02} {3:x02}", (tpn >> 0x18) & 0xff, (tpn >> 0x10) & 0xff, (tpn >> 8) & 0xff, tpn & 0xff);
              break;
            case dataType.V2:
              // A 16-bit binary string such as "00000001 00000010" becomes 0x0102, written as "01
              // 02".
              vps = ConvertBitStringToInt(val);
              outString = String.Format("{0:x02} {1:x02}", vps >> 8, vps & 0xff);
              break;
            case dataType.AGYYearMonthDay://index 13
              dt = Convert.ToDateTime(val);
              // Packs year minus 2000 into bits 9 to 15, the month into bits 5 to 8 and the day
              // into bits 0 to 4. For example, 2023-03-15 gives 0x2E00 | 0x60 | 0x0F = 0x2E6F,
              // written as "2e 6f".
              Num32 = ((uint)(dt.Year - 2000))<< 9;
              Num16 = (ushort) (Num32 & 0xFE00);
              Num32 = ((uint)(dt.Month)) << 5;
              Num16 |= (ushort)(Num32 & 0x1E0);
              Num32 = ((uint)(dt.Day));
              Num16 |= (ushort)(Num32 & 0x1F);
              outString = String.Format("{0:x02} {1:x02}", Num16 >> 8, Num16 & 0xff);
              break;
            case dataType.AGYHourMinuteSeconds: //Hour -> Milliseconds
              dt = Convert.ToDateTime(val);
              // Packs the hour into bits 22 to 26, minutes into 16 to 21, seconds into 10 to 15
              // and milliseconds into 0 to 9. For example, 12:34:56.789 gives 0x0322E315, written
              // as "03 22 e3 15".
              Num32 = ((uint)(dt.Hour)) << 22 & 0x7C00000;
              Num32 |=  ((uint)(dt.Minute)) << 16 & 0x3F0000;
              Num32 |= ((uint)(dt.Second)) << 10 & 0xFC00;
              Num32 |= (((uint)(dt.Millisecond)) & 0x3FF);
              outString = String.Format("{0:x02} {1:x02} {2:x02} {3:x02}", (Num32 >> 0x18) & 0xff, (Num32 >> 0x10) & 0xff, (Num32 >> 8) & 0xff, Num32 & 0xff);
              break;
            default:
              // Formats without an encoder, such as Hex4 and Int16Temperature, produce "???"
              // rather than bytes.
              outString = "???";
              break;
          }
        }
        catch {
          // Any parse or overflow failure in the switch returns an empty string, which the caller
          // cannot tell apart from an empty value.
          outString="";
        }
      }
      // Removes the trailing space left by the string case.
      return outString.Trim();
    }

    /// <summary>
    /// Accepts raw text in two forms: a single "0x" hex number, or space-separated hex bytes. It
    /// returns a string, or the object returned by NumberToCellRepresentation for numeric formats.
    /// </summary>
    public static object ParseValue(dataType FormatCode, object bytesRepresentation,ParameterItem PI)
    {/*RawStringToValue might be more appropriate. This converts raw string data into a useful data element like a string or a numeric.
    * The listed possibilities above (11 + 2), are the only ones that receive byte responses. ONLY totalizers and historical memory take these.
    * 6 = Visible String - standard string
    * 9 = Octet string - leading/trailing zero (string)
    * So this, sends strings representative of the binary data where there isn't an associated rule, otherwise a converted (modified per scale) value.
    */
      string outString = "";
      byte bPtr = 0;
      var dataValue = new List<byte>();

      //This may be receiving a string. Quick test first.
      if (!bytesRepresentation.GetType().Equals(typeof(string)))
      {
        // Input that is not a string triggers a message box naming its type; processing then
        // continues on its ToString text.
        MessageBox.Show(bytesRepresentation.GetType().ToString());
      }


      // Empty raw data is shown as "-", which ValueEncode turns back into an empty string.
      if (bytesRepresentation.ToString()=="") return "-";
      if (bytesRepresentation.ToString().StartsWith("0x")){
        // The "0x" form is parsed as a long. BitConverter returns its bytes least significant
        // first on a little-endian machine, so the loop copies the lowest ByteCount bytes in
        // reverse to put the most significant first. For example, "0x1234" with ByteCount 2 gives
        // [0x12, 0x34]. A ByteCount of 7 is read as 8.
        long lValue=long.Parse(bytesRepresentation.ToString().Split('x')[1], NumberStyles.AllowHexSpecifier);
        byte[] by = BitConverter.GetBytes(lValue);
        int bytecount = PI.ByteCount; if (bytecount == 7) bytecount = 8;
        for (int i = bytecount; i > 0; i--)
          dataValue.Add(by[i - 1]);
      } else{
        // Each token is read as base-16. For OctetString, zero bytes are dropped, so padding does
        // not reach the decoded text.
        foreach (string s in bytesRepresentation.ToString().Trim().Split(' '))
        {//turn the whitespace delimitted list of digits (base 16) to a uint (base 10)
          bPtr = (byte)Convert.ToInt16(s, 16); //The string is already broken into pieces, but we don't use 
          if (FormatCode != dataType.OctetString || bPtr != 0)
            dataValue.Add(bPtr);
        }
      }
      // Inside the switch, any exception, such as having fewer bytes than the format needs,
      // returns "Error in raw data[...]" followed by the exception message.
      try
      {
        ulong SynTime;
        DateTime dt;
        string sYMD, sHMS;
        int tp;
        TimeSpan stp;
        string ttp;
        UInt32 tmp32;
        int itmp;
        float ftmp;
        switch (FormatCode)
        {
          case dataType.Hex4:
            // Two bytes become four lowercase hex digits; for example, "12 ab" becomes "12ab".
            return String.Format("{0:x4}", (dataValue[0]<<8)|dataValue[1]);
          case dataType.Octet4:
            return String.Format("{0}{1}{2}{3}",Convert.ToChar(dataValue[0]),Convert.ToChar(dataValue[1]),Convert.ToChar(dataValue[2]),Convert.ToChar(dataValue[3]));
          case dataType.Octet7:
            // Skips byte 0 and reads bytes 1 to 7, matching the lead byte that ValueEncode adds
            // for Octet7.
            return String.Format("{0}{1}{2}{3}{4}{5}{6}", Convert.ToChar(dataValue[1]), Convert.ToChar(dataValue[2]), Convert.ToChar(dataValue[3]), Convert.ToChar(dataValue[4]), Convert.ToChar(dataValue[5]), Convert.ToChar(dataValue[6]), Convert.ToChar(dataValue[7]));
          case dataType.Octet8:
            return String.Format("{0}{1}{2}{3}{4}{5}{6}{7}", Convert.ToChar(dataValue[0]), Convert.ToChar(dataValue[1]), Convert.ToChar(dataValue[2]), Convert.ToChar(dataValue[3]), Convert.ToChar(dataValue[4]), Convert.ToChar(dataValue[5]), Convert.ToChar(dataValue[6]), Convert.ToChar(dataValue[7]));
          case dataType.Int16:
            // The cast to Int16 keeps the sign, so "ff fe" becomes -2 before scaling.
            return NumberToCellRepresentation((Int16)((dataValue[0] << 8) | dataValue[1]), PI);//needs scaling
          case dataType.Uint8:// one byte value like 2013 CmdDrive
            return NumberToCellRepresentation((int)(dataValue[0]), PI);//needs scaling
          case dataType.N2:
            return NumberToCellRepresentation((UInt16)((dataValue[0] << 8) | dataValue[1]), PI);
          case dataType.Uint16://two bytes
          case dataType.D2:
            return NumberToCellRepresentation((UInt16)((dataValue[0] << 8) | dataValue[1]), PI);//needs scaling
          case dataType.Uint32:
            return NumberToCellRepresentation((UInt32)((((uint)dataValue[0]) << 24) | (((uint)dataValue[1]) << 16) | (((uint)dataValue[2]) << 8) | dataValue[3]), PI);//needs scaling
          case dataType.VisibleString:
          case dataType.OctetString:
            // String formats decode the bytes as UTF-8 and leave the switch, so they are returned
            // at the length check below.
            outString += System.Text.Encoding.UTF8.GetString(dataValue.ToArray(), 0, dataValue.Count); break;
          case dataType.AGYYearMonthDay:
            // The date is shown in the current culture's short date format.
            return Helper.ConvertAGYDateTODtoDateTime((ushort)((dataValue[0] << 8) | dataValue[1])).ToShortDateString();
          case dataType.AGYHourMinuteSeconds:
            return Helper.ConvertAGYTimeTODtoDateTime((uint)((dataValue[0] << 24) | dataValue[1] << 16 | dataValue[2]<< 8 | dataValue[3]));
          case dataType.DateTime:
            // Six bytes form a 48-bit value: the low 16 bits count days and the upper bits count
            // milliseconds of the day.
            SynTime = ((ulong)(dataValue[0]) << 40) | ((ulong)(dataValue[1]) << 32) | ((ulong)(dataValue[2]) << 24) | ((ulong)(dataValue[3]) << 16) | ((ulong)(dataValue[4]) << 8) | dataValue[5];
            dt = Helper.ConvertSynergyTODtoDateTime(SynTime);
            sYMD = dt.ToString("d"); sHMS = dt.ToString(" HH:mm:ss.ff");
            return sYMD + sHMS;
          case dataType.T2://tenths
            // T2 is shown as the raw integer plus units; scale and offset are not applied.
            return ((dataValue[0] << 8) | dataValue[1]).ToString()+ " " +PI.Units;
          case dataType.T4: //processor time
            // Seconds are shown as days and clock time: 93600 becomes "1d 02:00:00".
            tp = (dataValue[0] << 24) | (dataValue[1] << 16) | (dataValue[2] << 8) | dataValue[3];
            stp = new TimeSpan(0, 0, 0, tp);
            ttp = String.Format("{0}d {1:D2}:{2:D2}:{3:D2}", (int)stp.TotalDays, stp.Hours, stp.Minutes, stp.Seconds);
            return ttp;
          case dataType.V2: return Helper.ConvertIntToBitString((dataValue[0] << 8) | dataValue[1]);
          case dataType.Int16Temperature:
            // When bit 0x10 of the high byte is set, all bits from 12 upward are filled in, so the
            // 13-bit value is read as negative. The result is then divided by 16. For example, "01
            // 90" is 400, which gives "25.00", and "1f f0" becomes 0xFFFFFFF0, which is -16 and
            // gives "-1.00".
            tmp32 = (uint) ((dataValue[0] << 8) | dataValue[1]);
            //little technique that allows you to treat number as 4-bytes, so a two's compliment of it retains it's two's complementarity
            if ((dataValue[0] & 0x10) == 0x10) tmp32 |= 0xFFFFF000;
            itmp = (Int32) tmp32;
            ftmp=Convert.ToSingle(itmp)/(64/4);
            return ftmp.ToString("0.00");
          default: return "???";
        }
        // Only the string formats reach this check; an empty decoded string falls through to
        // return "".
        if (outString.Length > 0) return outString;
      }
      catch (Exception Ex) { return "Error in raw data[" + bytesRepresentation + "] " + Ex.Message; }
      return "";
    }
    #endregion //>>> device & modbus <<<
    #region >>> date & time <<<
    /// <summary>
    /// Reads the day from bits 0 to 4, the month from bits 5 to 8 and the year offset from bits 9
    /// to 15; 0x2E6F gives 2023-03-15. A month or day of zero makes the constructor throw.
    /// </summary>
    public static DateTime ConvertAGYDateTODtoDateTime(ushort AGYDate)
    {
      DateTime TimeStamp = new DateTime(2000, (AGYDate & 0x1E0) >> 5, AGYDate & 0x1F);
      // The date is first built in 2000, a leap year, so February 29 can be constructed; AddYears
      // then moves it to February 28 in a non-leap year.
      TimeStamp = TimeStamp.AddYears((AGYDate & 0xFE00) >> 9);
      return TimeStamp;
    }

    /// <summary>
    /// Returns text, not a DateTime, in the form HH:MM:SS.mmm; 0x0322E315 gives "12:34:56.789". The
    /// five-bit hour field allows values up to 31.
    /// </summary>
    public static string ConvertAGYTimeTODtoDateTime(uint AGYTime)
    {
      string Tstamp = "";
      Tstamp += ((AGYTime & 0x7C00000)>>22).ToString("D2") + ":";
      Tstamp += ((AGYTime  & 0x3F0000)>>16).ToString("D2") + ":";
      Tstamp += ((AGYTime  &  0xFC00)>>10).ToString("D2") + ".";
      Tstamp += (AGYTime  & 0x3FF).ToString("D3");
      return Tstamp;
    }
    
    /// <summary>
    /// The low 16 bits are days after 1984-01-01 and the remaining bits are milliseconds; for
    /// example, (0x36EE80 &lt;&lt; 16) | 1 gives 1984-01-02 01:00:00.
    /// </summary>
    public static DateTime ConvertSynergyTODtoDateTime(ulong SGYDateFormat)
    {
      double Date = (uint)(SGYDateFormat & 0xffff);
      double Time = (SGYDateFormat >> 16);
      DateTime TimeStamp = new DateTime(1984, 1, 1);
      TimeStamp = TimeStamp.AddDays(Date);
      TimeStamp = TimeStamp.AddMilliseconds(Time);
      return TimeStamp;
    }

    /// <summary>
    /// Builds the reverse of the above: whole days go in the low 16 bits, and the time of day in
    /// milliseconds, built from hours, minutes and seconds only, goes above them. The input's
    /// milliseconds are therefore not carried over.
    /// </summary>
    public static UInt64 ConvertNetDateTimeToSynergyDateTime(DateTime passedTime)
    {
      UInt64 ret = 0;
      DateTime start2 = new DateTime(1984, 1, 1);
      TimeSpan difference = passedTime.Subtract(start2);
      ret = (UInt64)difference.Days;
      ret += ((UInt64)((difference.Seconds * 1000) + (difference.Minutes * 60 * 1000) + ((difference.Hours * 60 * 60 * 1000)))) << 16;//max time
      return ret;
    }
    #endregion //>>> date & time <<<

    #region >>> string <<<
    /// <summary>
    /// Writes the lowest 16 bits, most significant bit first, as two groups of eight; 0x0102 gives
    /// "00000001 00000010".
    /// </summary>
    public static string ConvertIntToBitString(int x)
    {
      string output = "";
      byte Y;
      output = "";//000000000 00000000
      for (int i = 0; i < 16; i++)
      {
        Y = (byte)(x & 0x01);
        if (Y == 1)
          output = "1" + output;
        else
          output = "0" + output;
        // The space is added after bit 7, so once the higher bits are prepended it sits between
        // the two bytes.
        if (i == 7) output = " " + output;
        x >>= 1;
      }
      return output;
    }

    public static ushort ConvertBitStringToInt(string val)
    {
      // Spaces are removed before parsing in base 2; a leading 1 in a 16-digit string is accepted
      // as a negative Int16, and the ushort cast restores it, so "1000000000000000" gives 32768.
      ushort Num16 = (ushort)Convert.ToInt16(val.Replace(" ", ""), 2);//Parse is decimal, so convert has base 2.
      return Num16;
    }

    #endregion //>>> string <<<

    /// <summary>
    /// A case-insensitive check for the six word pairs that NumberToCellRepresentation treats as
    /// two-state labels.
    /// </summary>
    public static bool IsBinaryMessage(string mess)
    {
      switch (mess.ToLower())
      {
        case "on":
        case "off":
        case "yes":
        case "no":
        case "true":
        case "false":
          return true;
        default:
          return false;
      }
    }

    public static List<string> LogFileNames = new List<string>();
    public static string LogFileName = "";

    public static List<int> PNUExclusionList = new List<int>()
    {//this is a list of parameters to exclude when scanning the ModbusPNU.ini
    // for loop some PNU entries (scanner) on CAM Sequences and similar.
      321,//screen 4
      577,641,
      705,//screen 2
      769,897,
      7041,7105,7297,//Historial
      7361,
      10881,10947,//P18
      11270,
      12929,13121,13122,13123,13124,13125,13126,13127,13128,13129,13760,15360,
      21312,21313,21314,21315,25665,25730,26305,26306,26307,26369,26881,26882,26883,
      26945,27585,27586,27587,27649,28225,28226,28227,28801,28802,28803,28865,
      35905,36480,36481,36482,36608,36609,36610,36611,36612,36613,
      36672,36673,36736,
      54592,54593,
      59328,
      60416,60544,60545,60546,60547,60548,60549,60550,60551,60552,60553,60554,60555,60556,60557,
      60558,60559,60560,60561,60562,60563,60564,60565,60566,60567,60568,60569,60570,60571,60572,60573,
      60574,60575,60576,60577,60578,60579,60580,60581,60582,60583,60584,60585,60586,60587,60588,
      60589,60590,60591,60592,60593,60594,60595,60596,60597,60598,60599,60600,60601,
      60800,60801,
      60864,60865,60866,60867,60868,60869,60870,60871,60872,60873,60874,60875,60876,60877,
      60878,60879,60880,60881,60882,60883,60884,60885,60886,60887,60888,60889,60890,60891,
      60892,60893,60894,60895,60896,60897,60898,60899,60900,60901,
      60902,60903,60904,60905,60906,60907,60908,60909,60910,
      60911,60912,60913,60914,60915,60916,60917,60918,60919,
      60920,60921,60928,60992,
      62080,62144
    };

  }

  public enum MaskGroup
  {
    MG__None = 0,//hide everything
    MGStanda = 1,//mask-out expert masks
    MGAdvanc = 2//mask-out everything
  }
  /// <summary>
  /// Languages uses DeviceAgility to drop the table's first five lines and to translate parameter
  /// names by label instead of by index.
  /// </summary>
  public enum DeviceType
  {
    DeviceNone = 0,
    DeviceSynergy = 1,
    DeviceAgility = 2,
    DeviceSynergyPlus = 3
  }
  public enum FileType
  {
    FileNone = 0,
    FileParam = 1,
    FileInstrumentLog = 2,
    FileModbusLog = 3,
    FileModbusCommandList = 4
  }
  /// <summary>
  /// Written in hex, these codes are 1, 10, 50, 100, 300, 400, 500, 600, 800, 900 and 9999 in
  /// decimal.
  /// </summary>
  public enum eventType
  {// trip code not in data array
    Init = 0x01,
    PowerOff = 0x0A,
    StartSignal = 0x32,
    /// <summary>
    /// VFD supplied power to Pump
    /// </summary>
    Run = 0x64,
    Dwell = 0x12C,
    IersOn = 0x190,
    IersOff = 0x1F4,
    Stop = 0x258,
    ShutDown = 0x320,
    Trip = 0x384,
    Corrupt = 0x270F
  }
}
