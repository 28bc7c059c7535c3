/*
 * Defines one LogItem subclass per log event kind, each passing its line and event type to the
 * LogItem base constructor. IERSOffLogItem then works out Saved__kW from the static
 * LogItem.lastIersPower, and StopLogItem clears that stored power. Both replace fields with "-"
 * according to the static LogItem.logVersion.
 */
using System.Windows.Forms;

namespace StarterView
{
    public class InitLogItem : LogItem
    {
        public InitLogItem(string line)
            : base(line, eventType.Init)
        {
        }
    }


    public class RunLogItem : LogItem
    {
        public RunLogItem(string line) : base(line, eventType.Run)
        {
        }
    }


    public class DwellLogItem : LogItem
    {
        public DwellLogItem(string line) : base(line, eventType.Dwell)
        {
        }
    }


    public class IERSOnLogItem : LogItem
    {
        public IERSOnLogItem(string line) : base(line, eventType.IersOn)
        {
        }
    }


    public class IERSOffLogItem : LogItem
    {
        public IERSOffLogItem(string line) : base(line, eventType.IersOff)
        {
            // Saved__kW is the stored power minus the minimum saving, to three decimals: 5.5 and
            // 3.25 give 2.250. A "-" minimum or a stored power of 0 gives "-", and other
            // non-numeric text makes float.Parse throw.
            if ((Min_Saving__kW != "-") && (LogItem.lastIersPower != 0))
                Saved__kW = (LogItem.lastIersPower - float.Parse(Min_Saving__kW)).ToString("0.000");
            else
                Saved__kW = "-";
            // Cleared so that a later IERS off entry without a fresh stored power reports "-".
            LogItem.lastIersPower = 0;
            // Versions above 2 blank the phase-angle fields, and above 3 also
            // Service_Code_Controller. Version 2 and below blank all three service-code fields
            // instead.
            if (LogItem.logVersion > 2)
            {
                Initial_Degree_90 = "-";
                Ph2_Phase_Angle__d = "-";
                Ph3_Phase_Angle__d = "-";
                if (LogItem.logVersion > 3)
                {
                    Service_Code_Controller = "-";
                }
            }
            else
            {
                Service_Code_Controller = "-";
                Service_Code_Stall = "-";
                Service_Code_Backstop = "-";
            }
        }
    }


    public class StopLogItem : LogItem
    {
        public StopLogItem(string line) : base(line, eventType.Stop)
        {
            // A stop also discards any stored IERS power, so a following IERS off entry cannot
            // compute Saved__kW from it.
            LogItem.lastIersPower = 0;
            // Same version split as IERSOffLogItem, but versions above 2 blank the voltage fields
            // instead of the phase angles.
            if (LogItem.logVersion > 2)
            {
                Approx_Vrms__V = "-";
                Ph2_Volts__V = "-";
                Ph3_Volts__V = "-";
                if (LogItem.logVersion > 3)
                {
                    Service_Code_Controller = "-";
                }
            }
            else
            {
                Service_Code_Controller = "-";
                Service_Code_Stall = "-";
                Service_Code_Backstop = "-";
            }
        }
    }


    public class ShutDownLogItem : LogItem
    {
        public ShutDownLogItem(string line) : base(line, eventType.ShutDown)
        {
        }
    }


    public class TripLogItem : LogItem
    {
        public TripLogItem(string line) : base(line, eventType.Trip)
        {
        }
    }


    public class CorruptedLine : LogItem
    {
        public CorruptedLine(string line) : base(line, eventType.Corrupt)
        {
        }
    }
}
