/*
 * Reads a list of soft-starter log records and builds counts, ranges and worst-case duty figures
 * from them, then shows them in a report window. All the work happens in the constructor: one pass
 * over the log screens out records with bad or early dates, skips an initial block of records,
 * then reads the remaining in-range records through the private Get helpers. The results go into
 * instance fields that Show later formats. The Get helpers read either named Synergy columns or,
 * for Agility, columns picked through StringPropertyByName, so the device type passed in decides
 * every read. Show must be called after construction, and it overwrites thisDT with the current
 * time.
 */
using System;
using System.Collections.Generic;

namespace StarterView
{
    public class LogAnalyser
    {
        // Fields used by the Dwell calc to find the worst case dwell analysis
        double maxDutyExpected = double.MinValue;
        /// <summary>
        /// These maxima start at double.MinValue so any real ratio replaces them, and
        /// DoubleToString treats a value still at MinValue as "no Dwell data". maxDutyExpected is
        /// only set together with a new start maximum, so the report shows the limit that applied
        /// to the worst start.
        /// </summary>
        double maxStartDutyRatio = double.MinValue;
        double maxStartDutyRecorded = double.MinValue;
        double maxStopDutyRatio = double.MinValue;
        double maxStopDutyRecorded = double.MinValue;
        string maxStartDutyRatioEvent = "?";
        string maxStopDutyRatioEvent = "?";
        // fields used by the results processing
        private float FreqHigh;
        /// <summary>
        /// FreqLow starts at float.MaxValue and FreqHigh at float.MinValue, so the first parsed
        /// frequency becomes both the low and the high.
        /// </summary>
        private float FreqLow;
        private double FreqTotal;
        private int FreqCount;
        /// <summary>
        /// VoltageLow starts at a fixed ceiling, so only readings below it can lower it, while
        /// VoltageHigh starts at 0.
        /// </summary>
        private int VoltageHigh;
        private int VoltageLow;
        private double VoltsTotal;
        private int VoltsCount;
        private double OverloadTotal;
        private int OverloadCount;
        /// <summary>
        /// Largest number of counted Run/Stop events seen inside one 60-minute window; it is reset
        /// to 0 when the first window opens.
        /// </summary>
        private int maxStartStopsPerHour;
        private DeviceType DevType;
        // Output variables, used by the results processing
        int recordCount = 0;
        /// <summary>
        /// Trip counters keyed by cause; each Trip record adds to exactly one of them, and unlisted
        /// codes go to otherTrips.
        /// </summary>
        int overloadTrips = 0;
        int sensingTrips = 0;
        int thermalHeatsinkTrip = 0;
        int bypassRelayTrips = 0;
        int underVoltageTrips = 0;
        int thyristorTrips = 0;
        int thermistorTrips = 0;
        int startCurrentLimitTrips = 0;
        int stopCurrentLimitTrips = 0;
        int shearpinTrips = 0;
        int otherTrips = 0;
        int otherEvents = 0;     // Any other type of event  which is a non-Trip
        int starts = 0;
        // Local variables used by the calcs
        double RatedAmps;
        /// <summary>
        /// Holds the start-duty limit from the most recent Dwell record that had a start current
        /// and time; Stop records reuse it, so their ratio is measured against that same limit.
        /// </summary>
        double expectedDuty = 0;
        /// <summary>
        /// Time of the first event counted in the starts-per-hour window. Show reports it as the
        /// first run; if no event was ever counted, it keeps the default DateTime value.
        /// </summary>
        DateTime firstDT;
        /// <summary>
        /// Timestamp of the record being processed. It is shared with the starts-per-hour code and
        /// later reused by Show for the analysis time.
        /// </summary>
        DateTime thisDT;

        /// <summary>
        /// Does the whole analysis during construction. DTstart and DTend bound the records
        /// analysed, and since the log is assumed to be in time order, the loop stops at the first
        /// record after DTend.
        /// </summary>
        public LogAnalyser(List<LogItem> TheLog, DeviceType devType, DateTime DTstart, DateTime DTend)
        { 
            DevType = devType;
            // While true, records are skipped. It starts true for every device, but a Synergy log
            // whose file name has a part after the first dot other than "001" clears it at once,
            // so no records are skipped.
            bool OnlyLastRun = true;    // flag to show just the result of today
            DateTime today = DateTime.Now;
            // following variables are used by the start/stop per hour calc
            int runStarts = 0;
            bool startDT = true;
            // following are used by the Duty calcs
            Dictionary<int, Tuple<double, int>> TripConstants = new Dictionary<int, Tuple<double, int>>();
            // Each entry maps a trip class to a pair. The expected duty is (RatedAmps × Item1)² ×
            // Item2. For class 10 at 100 A: 100 × 3.5 = 350, 350² = 122500, and × 17 gives 2082500
            // A²s. Only classes 10, 20 and 30 have entries; any other class makes the lookup throw
            // KeyNotFoundException.
            TripConstants.Add(10, new Tuple<double, int>(3.5, 17));
            TripConstants.Add(20, new Tuple<double, int>(4, 19));
            TripConstants.Add(30, new Tuple<double, int>(4, 29));
            // Defaults to class 10 until a StartSignal, Run or Stop record supplies one. It then
            // keeps the last value read.
            int tripClass = 10;
            // Marks that the next valid record starts the skip period.
            bool FirstEventRecorded = true;
            bool firstIteration = true;
            // Only analyzes first run session (up to 5 days long i.e. between DT() and DT().AddDays(5) )
            if (DevType == DeviceType.DeviceSynergy)
                if (Helper.LogFileName.Split('.')[1] != "001")
                    OnlyLastRun = false;
            //  init variables for the calculations
            FreqHigh = float.MinValue;
            FreqLow = float.MaxValue;
            VoltageHigh = 0;
            // The voltage range is reset here; the frequency totals and counts keep their field
            // defaults of zero.
            VoltageLow = 528;
            VoltsCount = 0;
            VoltsTotal = 0;
            OverloadTotal = 0;
            OverloadCount = 0;
            // init variables for the Duty calcs
            maxStartDutyRatio = double.MinValue;
            // init the flag that controls the capture of the "first event" date/time
            firstIteration = true;
            // recordCount counts only records that reach the bottom of the loop. Records that fail
            // a date check, fall before DTstart, or lie inside the skip period are not counted.
            foreach (LogItem LI in TheLog)
            {
                // First thing see if record is a valid one - when EdgeSense was used these were labelled with earlier dates.                
                if (DevType == DeviceType.DeviceAgility)
                {
                    // Agility records are screened on LI's own date against a fixed cutoff, but
                    // their timestamp is taken from LI.child's date and time.
                    if (DateTime.Parse(LI.Date_Stamp).CompareTo(DateTime.Parse("12/12/2016")) <= 0)
                    {   // ignore any corrupted records dated before Agility came into existence
                        continue;
                    }
                    else 
                        thisDT = DateTime.Parse(LI.child.Date_Stamp + " " + LI.child.Time_Stamp);
                }
                else // assume device is Synergy
                {
                    // A "-" date marks a Synergy record with no date; it is skipped before any
                    // parsing.
                    if (LI.Date_Stamp == "-")
                    {
                        continue;
                    }
                    // Synergy records on or before a fixed cutoff date are ignored.
                    if (DateTime.Parse(LI.Date_Stamp).CompareTo(new DateTime(2012, 12, 13)) <= 0)
                    {   // Date is before Synergy firmware was introduced
                    // ignore any corrupted records dated before Synergy came into existence
                        continue;
                    }
                    // Synergy records carry their own date and time, so the timestamp comes
                    // straight from LI.
                    thisDT = DateTime.Parse(LI.Date_Stamp + " " + LI.Time_Stamp); // initialise the DataTime variable with the date of this first record.
                }
                // The skip period: the first valid record sets the reference time, and every
                // record within 5 days of it is skipped. The first record more than 5 days later
                // clears the flag, and analysis starts with it.
                if (OnlyLastRun)
                {
                    // Records the first valid record's time as the reference, then skips that
                    // record.
                    if (FirstEventRecorded)
                    {
                        FirstEventRecorded = false;
                        today = thisDT;
                        continue;
                    }
                    else
                    {
                        // For example, a reference at day 0 and a record at day 5.5 gives 5.5
                        // days, which is more than 5, so skipping ends. A record at exactly day 5
                        // is still skipped.
                        TimeSpan ElapsedTime = thisDT.Subtract(today);
                        if (ElapsedTime.TotalDays > 5)
                            OnlyLastRun = false;
                        else
                            continue;
                    }
                }
                if (!OnlyLastRun)
                {
                    //First check that the record log event is within the users intended dated range.
                    if (thisDT.Ticks < DTstart.Ticks) // if we've not reached the user data ignore rest of this loop
                        continue;
                    // The log is taken to be in time order, so the first record after DTend ends
                    // the whole loop, not just this record.
                    if (thisDT.Ticks > DTend.Ticks)
                        break;  // We're done - we've swept the records the user wants
                    // Get the frequency and take the face value
                    float Freq = 0;
                    // Any exception from reading or parsing the frequency is swallowed, so a short
                    // or malformed record only loses its frequency and is still analysed.
                    try
                    {   // this is necessary because some Synergy logs (4&5) have shortened records (no worry)
                        // FreqTotal and FreqCount grow together, so Show can divide them to get
                        // the mean.
                        if (GetFrequency(LI, ref Freq))
                        {
                            if (Freq < FreqLow) FreqLow = Freq;      // is it a new record low ?
                            if (Freq > FreqHigh) FreqHigh = Freq;    // is it a new record high ?
                            FreqCount++;                             // count the number of values
                            FreqTotal += Freq;                       // add it to the total 
                        }
                    }
                    catch
                    {
                    }
                    {
                        // Get the Voltage and take face value
                        int voltage = 0;
                        // Voltage parsing is not inside the try block, so a non-numeric value
                        // throws out of the constructor. GetVoltage returns true only for Synergy.
                        if (GetVoltage(LI, ref voltage))
                        {
                            if (voltage < VoltageLow) VoltageLow = voltage;                         // is it a new record low ?
                            if (voltage > VoltageHigh) VoltageHigh = voltage;                       // is it a new record high ?
                            VoltsCount++;                                                           // count the number of values
                            VoltsTotal += voltage;                                                  // add it to the total 
                        }
                    }
                    // any trips recorded?
                    switch (LI.GetEventType())
                    {
                        // A Dwell record gives the start duty Istart² × Tstart. Its ratio to the
                        // expected duty is tracked as a running maximum, and its overload feeds
                        // the overload mean.
                        case eventType.Dwell:
                            if (DevType == DeviceType.DeviceSynergy)
                            {
                                // For Synergy, RatedAmps is refreshed from the Dwell record
                                // itself. For Agility it keeps the value from the last StartSignal
                                // record, or 0 if there was none.
                                GetRatedAmps(LI, ref RatedAmps);
                            }
                            long Istart = 0;
                            if (GetStartCurrent(LI, ref Istart))
                            {
                                long Duty = 0;
                                // Current and time are longs, so the duty is exact integer A²s.
                                // For example, 300 A for 10 s gives 90000 × 10 = 900000.
                                Duty = Istart * Istart;
                                long Tstart = 0;
                                if (GetTimeToStart(LI, ref Tstart))
                                {
                                    Duty = Duty * Tstart;
                                    // The expected duty is recomputed from the current RatedAmps
                                    // and tripClass each time, then kept in the field for later
                                    // Stop records.
                                    expectedDuty = RatedAmps * TripConstants[tripClass].Item1;
                                    expectedDuty = expectedDuty * expectedDuty;
                                    expectedDuty = expectedDuty * TripConstants[tripClass].Item2;
                                    // Duty is a long and expectedDuty a double, so this is
                                    // floating division. For example, 900000 / 2082500 gives about
                                    // 0.43. A strict greater-than keeps the earliest event when
                                    // two ratios tie.
                                    double ratio = Duty / expectedDuty;
                                    if (ratio > maxStartDutyRatio)
                                    {
                                        maxStartDutyRatio = ratio;
                                        maxStartDutyRatioEvent = LI.Event_Entry;
                                        maxDutyExpected = expectedDuty;
                                        maxStartDutyRecorded = Duty;
                                    }
                                }
                            }
                            // Overload from Dwell records goes into the same total as overload
                            // from StartSignal, Run and Stop records.
                            double OverLoad = 0;
                            if (GetOverload(LI, ref OverLoad))
                            {
                                OverloadTotal += OverLoad;
                                OverloadCount++;
                            }
                            break;
                        // Start, run and stop records share the overload total, the trip-class
                        // update and the starts-per-hour window.
                        case eventType.StartSignal:
                        case eventType.Run:
                        case eventType.Stop:
                            {
                                double Overload = 0;
                                if (GetOverload(LI, ref Overload))
                                {
                                    OverloadTotal += Overload;
                                    OverloadCount++;
                                }
                                {
                                    // Decides whether this record counts toward starts per hour.
                                    // StartSignal records are never counted. Stop records with a
                                    // zero stop time are not counted either.
                                    bool StartsPerHour = true;
                                    if (LI.GetEventType() == eventType.StartSignal)
                                    {
                                        // need to collect the rated amps for the dwell calc
                                        GetRatedAmps(LI, ref RatedAmps);
                                        StartsPerHour = false;  // didn't count start event in start per hour calc.
                                    }
                                    // Each of these records can change tripClass, and the change
                                    // carries over to the next Dwell calculation.
                                    GetTripClass(LI, ref tripClass);
                                    // Only Run records add to the total starts shown in the
                                    // report.
                                    if (LI.GetEventType() == eventType.Run) starts++;
                                    if (LI.GetEventType() == eventType.Stop)
                                    {
                                        long Tstop = 0;
                                        // The stop duty Istop² × Tstop is only worked out when
                                        // both the stop time and the stop current are present.
                                        if (GetTimeToStop(LI, ref Tstop))
                                        { // ignore a stop when obviously didn't start
                                            // A zero stop time stops the record counting toward
                                            // starts per hour. Its duty is still worked out, and
                                            // comes to 0.
                                            if (Tstop == 0)
                                                StartsPerHour = false;
                                            long Istop = 0;
                                            if (GetStopCurrent(LI, ref Istop))
                                            {
                                                // Same units as the start duty. For example, 200 A
                                                // over 5 s gives 40000 × 5 = 200000 A²s.
                                                long Duty = Istop * Istop * Tstop;
                                                // Divides by the expected duty left by the most
                                                // recent Dwell record; before any, there is none.
                                                // maxDutyExpected is not updated here.
                                                double ratio = Duty / expectedDuty;
                                                if (ratio > maxStopDutyRatio && expectedDuty > 0)
                                                {
                                                    maxStopDutyRatio = ratio;
                                                    maxStopDutyRatioEvent = LI.Event_Entry;
                                                    maxStopDutyRecorded = Duty;
                                                }
                                            }
                                        }
                                    }
                                    // The hour window is anchored at its first counted event. For
                                    // counted events at minutes 0, 10, 50 and 70, runStarts
                                    // becomes 1, 2 and 3, and the maximum 3. The event at minute
                                    // 70 is more than 60 minutes in, so it opens a new window at
                                    // 70 where runStarts is 1.
                                    if (StartsPerHour)
                                    {
                                        // go through the whole log and count the Start/Stops within each 60 minute block
                                        if (DevType == DeviceType.DeviceAgility)
                                            thisDT = DateTime.Parse(LI.child.Date_Stamp + " " + LI.child.Time_Stamp);
                                        else
                                            thisDT = DateTime.Parse(LI.Date_Stamp + " " + LI.Time_Stamp);
                                        // The first counted event also sets firstDT, which Show
                                        // reports as the first run.
                                        if (firstIteration)
                                        {
                                            firstDT = thisDT;
                                            firstIteration = false;
                                        }
                                        // startDT is true only for the first counted event. It
                                        // opens the first window and clears the maximum and the
                                        // running count.
                                        if (startDT)
                                        {
                                            today = thisDT;
                                            startDT = false;
                                            maxStartStopsPerHour = 0;
                                            runStarts = 0;
                                        }
                                        // An event more than 60 minutes after the window's start
                                        // opens a new window that counts it; each count is
                                        // compared with the maximum, so the last window is too.
                                        TimeSpan ElapsedTime = thisDT.Subtract(today);
                                        // An event exactly 60 minutes after the window start still
                                        // belongs to that window.
                                        if (ElapsedTime.TotalMinutes > 60)
                                        {
                                            // we've reached the last run in the block, so start again
                                            today = thisDT;
                                            runStarts = 0;
                                        }
                                        runStarts++;
                                        if (runStarts > maxStartStopsPerHour)
                                        {
                                            maxStartStopsPerHour = runStarts;
                                        }
                                    }
                                }
                            }
                            break;
                        // Each trip code adds to one cause counter.
                        case eventType.Trip:
                            switch (LI.GetTripCode())
                            {
                                // Overload shear-pin trips count as overload, not as shear-pin
                                // trips.
                                case LogItem.TripType.Overload:
                                case LogItem.TripType.OverloadShearpin:
                                    overloadTrips++;
                                    break;
                                // The three heatsink codes are counted together as one heatsink
                                // figure.
                                case LogItem.TripType.ThermalHeatsink1:
                                case LogItem.TripType.Heatsink2:
                                case LogItem.TripType.Heatsink3:
                                    thermalHeatsinkTrip++;
                                    break;
                                // Only CurrentShearpin counts as a shear-pin trip.
                                case LogItem.TripType.CurrentShearpin:
                                    shearpinTrips++;
                                    break;
                                case LogItem.TripType.RampUpCurrentLimit:
                                    startCurrentLimitTrips++;
                                    break;
                                case LogItem.TripType.RampDownCurrentLimit:
                                    stopCurrentLimitTrips++;
                                    break;
                                case LogItem.TripType.Thermistor:
                                    thermistorTrips++;
                                    break;
                                // All thyristor gate-signal codes, for every phase mix and the
                                // delta variants, plus ScrShorted, are counted as thyristor trips.
                                case LogItem.TripType.ScrSignalPh1:
                                case LogItem.TripType.ScrSignalPh2:
                                case LogItem.TripType.ScrSignalPh2Ph1:
                                case LogItem.TripType.ScrSignalPh3:
                                case LogItem.TripType.ScrSignalPh3Ph1:
                                case LogItem.TripType.ScrSignalPh3Ph2:
                                case LogItem.TripType.ScrSignalPh3Ph2Ph1:
                                case LogItem.TripType.ScrSignal:
                                case LogItem.TripType.ScrSignalDelta:
                                case LogItem.TripType.ScrSignalDeltaPh1:
                                case LogItem.TripType.ScrSignalDeltaPh2:
                                case LogItem.TripType.ScrSignalDeltaPh2Ph1:
                                case LogItem.TripType.ScrSignalDeltaPh3:
                                case LogItem.TripType.ScrSignalDeltaPh3Ph1:
                                case LogItem.TripType.ScrSignalDeltaPh3Ph2:
                                case LogItem.TripType.ScrSignalDeltaPh3Ph2Ph1:
                                case LogItem.TripType.ScrShorted:
                                    thyristorTrips++;
                                    break;
                                // Overlap codes for any phase are counted with sensing trips.
                                case LogItem.TripType.Sensing:
                                case LogItem.TripType.Overlap:
                                case LogItem.TripType.OverlapPh1:
                                case LogItem.TripType.OverlapPh2:
                                case LogItem.TripType.OverlapPh3:
                                case LogItem.TripType.OverlapDelta:
                                    sensingTrips++;
                                    break;
                                case LogItem.TripType.UnderVoltage:
                                    underVoltageTrips++;
                                    break;
                                case LogItem.TripType.Bypass1:
                                case LogItem.TripType.Bypass2:
                                case LogItem.TripType.BypassOpen:
                                    bypassRelayTrips++;
                                    break;
                                // Any trip code not listed above goes to otherTrips, so every Trip
                                // record is counted exactly once.
                                default:
                                    otherTrips++;
                                    break;
                            }
                            break;
                        // Record types not handled above are counted as other events, but the
                        // report does not show this count.
                        default:
                            otherEvents++;
                            break;
                    }
                }
                // Counts records that were analysed.
                recordCount++;    //keep count of how many log records examined so far
            }
        }
        /// <summary>
        /// Returns true only when a value was read, and leaves Freq unchanged otherwise. A "-"
        /// entry means no reading. A non-numeric value makes float.Parse throw, and the caller
        /// catches that.
        /// </summary>
        private bool GetFrequency(LogItem LI, ref float Freq)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Line_Frequency_Hz != "-" && LI.Line_Frequency_Hz != null)
                {
                    Freq = float.Parse(LI.Line_Frequency_Hz);
                    return true;
                }
            }
            else
            {
                // For Agility, setting StringPropertyByName to a column name and then reading it
                // back gives that column's text. The other Agility helpers read their columns the
                // same way.
                LI.StringPropertyByName = "Frequency(Hz)<30>";
                if (LI.StringPropertyByName != "-")
                {
                    Freq = float.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// For Agility this always returns false, so voltage statistics come only from Synergy
        /// logs.
        /// </summary>
        private bool GetVoltage(LogItem LI, ref int Volts)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Approx_Vrms__V != "-" && LI.Approx_Vrms__V != null)
                {
                    Volts = int.Parse(LI.Approx_Vrms__V);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Start current is parsed as a whole number. A value with a decimal point makes long.Parse
        /// throw out of the constructor.
        /// </summary>
        private bool GetStartCurrent(LogItem LI, ref long StartI)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Max_Start_Current__A != "-" && LI.Max_Start_Current__A != null)
                {
                    StartI = long.Parse(LI.Max_Start_Current__A);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "I Start(A)<94>";
                if (LI.StringPropertyByName != "-")
                {
                    StartI = long.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Stop current is parsed the same way as start current, with "-" or null meaning no
        /// reading.
        /// </summary>
        private bool GetStopCurrent(LogItem LI, ref long StopI)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Stop_Current__A != "-" && LI.Stop_Current__A != null)
                {
                    StopI = long.Parse(LI.Stop_Current__A);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "I Stop(A)<96>";
                if (LI.StringPropertyByName != "-")
                {
                    StopI = long.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Time to start is parsed as whole seconds, and it multiplies the squared start current.
        /// </summary>
        private bool GetTimeToStart(LogItem LI, ref long StartT)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Time_To_Start__s != "-" && LI.Time_To_Start__s != null)
                {
                    StartT = long.Parse(LI.Time_To_Start__s);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "T Start(s)<95>";
                if (LI.StringPropertyByName != "-")
                {
                    StartT = long.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A zero stop time is returned as a valid reading, and the caller then leaves the record
        /// out of starts per hour.
        /// </summary>
        private bool GetTimeToStop(LogItem LI, ref long StopT)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Stop_Time__s != "-" && LI.Stop_Time__s != null)
                {
                    StopT = long.Parse(LI.Stop_Time__s);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "T Stop(s)<97>";
                if (LI.StringPropertyByName != "-")
                {
                    StopT = long.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The value is parsed as a long and then stored in the double. This helper's return value
        /// is not used, so a missing entry just leaves RatedAmps at its last value.
        /// </summary>
        private bool GetRatedAmps(LogItem LI, ref double RatedI)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.i___rated__A != "-" && LI.i___rated__A != null)
                {
                    RatedI = long.Parse(LI.i___rated__A);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "Rated Amps(A)<20>";
                if (LI.StringPropertyByName != "-")
                {
                    RatedI = long.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Synergy stores a plain number. The Agility text is split on "ss" and the part after it
        /// is parsed. For example, "Class 20" splits into "Cla" and " 20", and int.Parse accepts
        /// the leading space, giving 20.
        /// </summary>
        private bool GetTripClass(LogItem LI, ref int TClass)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Trip_Class != "-" && LI.Trip_Class != null)
                {
                    TClass = int.Parse(LI.Trip_Class);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "Trip Class<17>";
                if (LI.StringPropertyByName != "-")
                {
                    string temp = LI.StringPropertyByName;
                    // Text without "ss" leaves only one part, so indexing [1] throws.
                    TClass = int.Parse(temp.Split(new string[]{"ss"},StringSplitOptions.None )[1]);      // strip off Class in front of the number
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Overload is parsed as a double, so fractional percentages are kept for the mean.
        /// </summary>
        private bool GetOverload(LogItem LI, ref double Ovload)
        {
            if (DevType == DeviceType.DeviceSynergy)
            {
                if (LI.Overload__p != "-" && LI.Overload__p != null)
                {
                    Ovload = double.Parse(LI.Overload__p);
                    return true;
                }
            }
            else
            {
                LI.StringPropertyByName = "Overload(%)<27>";
                if (LI.StringPropertyByName != "-")
                {
                    Ovload = double.Parse(LI.StringPropertyByName);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Formats the fields filled by the constructor into a new report window, so it must be
        /// called after construction. It can be called more than once.
        /// </summary>
        public void Show()
        {
            // Calculate the number of days since we started collecting this log
            frmAnalysisViewer AnViewer = new frmAnalysisViewer();
            // Lists every log file name from Helper first, then the computed figures.
            foreach (string lf in Helper.LogFileNames)
                AnViewer.AddLine(lf);
            AnViewer.AddLine("Records Processed", recordCount.ToString());
            // thisDT is overwritten with the current time, so days since first run is measured up
            // to the moment of the report.
            thisDT = System.DateTime.Now;
            AnViewer.AddLine("Date/Time of analysis", thisDT.ToString());
            AnViewer.AddLine("Date/Time of first run", firstDT == DateTime.MinValue ? "-" : firstDT.ToString() );
            // If no counted run event set firstDT, it keeps its default value and both show "-".
            double Days = thisDT.Subtract(firstDT).TotalDays;
            AnViewer.AddLine("Days since first run", firstDT == DateTime.MinValue ? "-" : Days.ToString("0") );
            AnViewer.AddLine("Total Starts", starts.ToString());
            AnViewer.AddBlank();
            AnViewer.AddLine("Frequency Hz");
            AnViewer.AddLine("Maximum", FreqHigh.ToString());
            AnViewer.AddLine("Minimum", FreqLow.ToString());
            // Double division: if no frequency was read, 0/0 gives NaN rather than throwing. The
            // frequency maximum and minimum are shown as stored.
            AnViewer.AddLine("Mean", (FreqTotal / FreqCount).ToString("0"));
            if (DevType == DeviceType.DeviceSynergy)
            {
                // The voltage mean is shown only when at least one reading exists. The voltage
                // range is collected but not shown.
                if (VoltsCount > 0)
                {
                    AnViewer.AddLine("Voltage V");
                    AnViewer.AddLine("Mean", (VoltsTotal / VoltsCount).ToString("0"));
                }
            }
            AnViewer.AddBlank();
            AnViewer.AddLine("Trip Counts:");
            AnViewer.AddLine("Overload", overloadTrips.ToString());
            AnViewer.AddLine("HeatSink", thermalHeatsinkTrip.ToString());
            AnViewer.AddLine("Bypass Relay", bypassRelayTrips.ToString());
            AnViewer.AddLine("Control Voltage", underVoltageTrips.ToString());
            AnViewer.AddLine("Thyristor", thyristorTrips.ToString());
            AnViewer.AddLine("Sensing", sensingTrips.ToString());
            AnViewer.AddLine("Thermistor", thermistorTrips.ToString());
            AnViewer.AddLine("Start Current", startCurrentLimitTrips.ToString());
            AnViewer.AddLine("Stop Current", stopCurrentLimitTrips.ToString());
            AnViewer.AddLine("Shear Pin", shearpinTrips.ToString());
            AnViewer.AddLine("Other", otherTrips.ToString());
            AnViewer.AddBlank();
            // Shows the largest count of any window.
            AnViewer.AddLine("Max Start/Stops Per Hour ", maxStartStopsPerHour.ToString());
            if (OverloadCount > 0)
            {
                AnViewer.AddLine("Mean Overload (Dwell) %", (OverloadTotal / OverloadCount).ToString("0"));
            }
            AnViewer.AddBlank();
            AnViewer.AddLine("Duty I²t");
            // These values are still at double.MinValue when no duty was worked out, and
            // DoubleToString then shows a placeholder text instead of the number.
            AnViewer.AddLine("Expected A²s", DoubleToString(maxDutyExpected, "0"));
            AnViewer.AddLineUnd("Start");
            AnViewer.AddLine("Max Recorded A²s", DoubleToString(maxStartDutyRecorded, "0"));
            AnViewer.AddLine("Max Ratio", DoubleToString(maxStartDutyRatio, "0.00"));
            AnViewer.AddLine("@ Event", maxStartDutyRatioEvent);
            AnViewer.AddLineUnd("Stop");
            AnViewer.AddLine("Max Recorded A²s", DoubleToString(maxStopDutyRecorded, "0"));
            AnViewer.AddLine("Max Ratio", DoubleToString(maxStopDutyRatio, "0.00"));
            AnViewer.AddLine("@ Event", maxStopDutyRatioEvent);
            AnViewer.Show();
        }
        /// <summary>
        /// Uses double.MinValue as the "never set" marker, so only the starting value of the duty
        /// fields gives the placeholder text.
        /// </summary>
        string DoubleToString(double val, string format)
        {
            if (val == double.MinValue)
                return ("Missing Dwell Events");
            else
                return (val.ToString(format));
        }
    }
}
