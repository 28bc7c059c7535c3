/*
 * Describes one Modbus parameter by its register number, language index, default string and
 * function group. The second constructor turns text fields for group, access permission and word
 * count into an enum value, a read-only flag and a byte count. ParameterDescriptors has only an
 * empty constructor.
 */
using System;

namespace StarterView
{
  /// <summary>
  /// Holds the Description of a Modbus Parameter
  /// </summary>
  public class ParameterDescriptor
  {
    /// <summary>
    /// Denotes the FUnction Group the modbus parameter belongs to
    /// </summary>
    public enum FuncitonGroup { FnGrpAdvanced, FnGrpIO, FnGrpMonitor, FnGrpLog, FnGrpDevice, FnGrpUnAssigned, FnAutoSetup };

    /// <summary>
    /// Takes the group directly and leaves ReadOnly false, ByteCount zero and DataType at its
    /// default.
    /// </summary>
    public ParameterDescriptor(int modbus, int langIdx, string defaultString, FuncitonGroup group)
    {
      this.Modbus = modbus;
      this.LangIdx = langIdx;
      this.DefaultString = defaultString;
      this.FGroup = group;
    }

    public ParameterDescriptor(int modbus, int langIdx, string defaultString, string group, string permision,string words,Helper.dataType dtype)
    {
      this.Modbus = modbus;
      this.LangIdx = langIdx;
      this.DefaultString = defaultString;

      // Upper-casing makes the match case-insensitive, so "Monitor" gives FnGrpMonitor; any
      // unmatched text gives FnGrpUnAssigned.
      switch (group.ToUpper())
      {
        case "ADVANCED":
          FGroup = FuncitonGroup.FnGrpAdvanced;
          break;
        case "I/O":
          FGroup = FuncitonGroup.FnGrpIO;
          break;
        case "MONITOR":
          FGroup = FuncitonGroup.FnGrpMonitor;
          break;
        case "DEVICE":
          FGroup = FuncitonGroup.FnGrpDevice;
          break;
        case "LOG":
          FGroup = FuncitonGroup.FnGrpLog;
          break;
        case "AUTO SETUP":
          FGroup = FuncitonGroup.FnAutoSetup;
          break;
        default:
          FGroup = FuncitonGroup.FnGrpUnAssigned;
          break;
      }


      // A null permission becomes empty and so matches no case, leaving ReadOnly at false, as any
      // unknown permission text does.
      permision = permision == null ? "" : permision;
      switch (permision.ToUpper().Trim())
      {
        case "READ ONLY":           
			    ReadOnly = true;         
          break;   
        case "READ WRITE":
   		  case "READ/WRITE":
          ReadOnly = false;
          break;

      }
      // translate the word count to int; if parsing fails use a single word
      int w;
      if (Int32.TryParse(words, out w))
      {
        // Each Modbus word is two bytes, so "3" gives 6.
        ByteCount = 2 * w;
      }
      else
        ByteCount = 2;  // bytes

      DataType = dtype;
    }
    
    public int Modbus { get; set; }

    public int LangIdx { get; set; }

    public string DefaultString { get; set; }

    public FuncitonGroup FGroup { get; set; }

    public bool ReadOnly { get; private set; }

    public int ByteCount { get; private set; }

    public Helper.dataType DataType { get; private set; }

  }

  public class ParameterDescriptors
  {
    public ParameterDescriptors() { }
  }


}
