/*
 * Turns one comma-separated controller log line into an object whose string properties hold
 * display-ready text. The constructor taking an eventType fills the named properties through
 * PopulateItem. That method defaults them, parses the timestamp, decodes fields by position for
 * the event and the current log version, and repeats while SGYLogVersionChanged reports a new
 * version. The list constructor instead fills PropertyValues in heading order through ProcessCell
 * when a decode file is given, or otherwise stores a per-event subclass built from the line in
 * child. Static fields carry times, log version, motor current, frequency and saving power from
 * line to line, so lines must be processed in file order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;


namespace StarterView
{
    /// <summary>
    /// One object per log line. Callers of the list constructor read child for the result: this
    /// object, a per-event subclass, a CorruptedLine, or null for a line whose first field is not
    /// an integer.
    /// </summary>
    public class LogItem
    {
        /// <summary>
        /// Ticks of the timestamp in field 1, set by HandleTime only when that text parses;
        /// otherwise a new item keeps 0. The lookup constructor writes it out under the "RawTicks"
        /// heading.
        /// </summary>
        public long RawTicks { get; protected set; }

        /// <summary>
        /// Fields of the current line split on commas; a valid line has exactly 19. Init handling
        /// rewrites element 3 in place to drop a '-' version suffix, so later reads of element 3
        /// see the stripped text.
        /// </summary>
        protected string[] lineParts { get; set; }
        /// <summary>
        /// Set only for Run lines, from the event code minus 100; see rotationType.
        /// </summary>
        protected rotationType mRotation { get; set; }
        /// <summary>
        /// Set only for Dwell lines, from the event code minus 300.
        /// </summary>
        protected Change_Over_MethodType mChange_Over_Method { get; set; }
        /// <summary>
        /// Set by ProcessTripEntry when field 18 is a non-zero integer; otherwise it keeps its
        /// default NotATrip, which GetTripCode then returns. Codes in the SGY800Lock range are
        /// stored 50 lower.
        /// </summary>
        protected TripType mTrip_Code { get; set; }

        /// <summary>
        /// Set only for ShutDown lines whose field 18 parses as an integer.
        /// </summary>
        protected ShutDownType mShut_Down_Code { get; set; }
        protected string pnu300s0 { get; set; }

        protected ApplicationType mApplication { get; set; }
        /// <summary>
        /// Assigned only in the lookup constructor, where it picks out Init lines for the
        /// log-version handling.
        /// </summary>
        private eventType mEventType_code;
        /// <summary>
        /// Last name given to StringPropertyByName, kept as given; the setter derives either an
        /// index or a property name from it.
        /// </summary>
        private string mSelectedName;

        /// <summary>
        /// Read from field 8 of Run lines by a plain cast, then spaced out by InsertWhite, so 16
        /// gives "Fan Low Inertia". Default is 0 implicitly and the rest count up from Heavy = 1,
        /// so inserting a member shifts every later value. A number with no member shows as its
        /// digits.
        /// </summary>
        public enum ApplicationType:int
        {
            Default,
            Heavy = 1,
            Agitator,
            CompressorCentrifugal,
            CompressorReciprocating,
            CompressorScrew,
            CompressorVane,
            CompressorScroll,
            BallMill,
            Centrifuge,
            BowThrusterZeroPitch,
            BowThrusterLoaded,
            ConveyorUnloaded,
            ConveyorLoaded,
            Crusher,
            Escalator,
            FanLowInertia,
            FanHighInertia,
            FeederScrew,
            Grinder,
            HammerMill,
            HydraulicElevator,
            LatheMachines,
            MillsFlourEtc,
            MixerUnloaded,
            MixerLoaded,
            MouldingMachine,
            Pelletisers,
            Plastic_andTextileMachines,
            PressFlywheel,
            PumpSubmersibleCentrifugal,
            PumpSubmersibleRotodynamic,
            PumpPositiveDisplacementReciprocating,
            PumpPositiveDisplacementRotary,
            PumpJack,
            RollingMill,
            RootsBlower,
            SawBand,
            SawCircular,
            ScreenVibrating,
            Shredder,
            TransformersVoltageRegulators,
            TravelatorsWalkways,
            Tumblers,
            WoodChipper
        }

        /// <summary>
        /// Trip codes taken from field 18. ProcessTripEntry casts the raw number to this type for
        /// TripDecoded and uses code / 100 to pick a TripTypeGroup, so a value's group depends on
        /// its number, not on where it sits in this list. A code with no member turns into its
        /// digits through ToString.
        /// </summary>
        public enum TripType
        {
            NotATrip = 0,
            SupplyLossPh1Detect = 101,
            SupplyLossPh2Detect = 102,
            SupplyLossPh3Detect = 103,
            SupplyPhaseLossReference = 104,
            SupplyPhaseLossRun = 105,
            SupplyLossPh1TMR6 = 106,
            Rotation = 107,
            RotationUndetermined = 108,
            Spare109 = 109,

            VedgeRun = 110,
            VedgeRunPh1 = 111,
            VedgeRunPh2 = 112,
            VedgeRunPh2Ph1 = 113,
            VedgeRunPh3 = 114,
            VedgeRunPh3Ph1 = 115,
            VedgeRunPh3Ph2 = 116,
            VedgeRunPh3Ph2Ph1 = 117,
            StartUpSequence = 150,

            ThermalHeatsink1 = 201,
            Heatsink2 = 202,
            Heatsink3 = 203,
            Ambient = 204,
            ThermalSwitch = 205,
            ThermalSensor = 208,

            ScrSignalPh1 = 301,
            ScrSignalPh2 = 302,
            ScrSignalPh2Ph1 = 303,
            ScrSignalPh3 = 304,
            ScrSignalPh3Ph1 = 305,
            ScrSignalPh3Ph2 = 306,
            ScrSignalPh3Ph2Ph1 = 307,
            ScrSignal = 308,

            ScrSignalDelta = 350,
            ScrSignalDeltaPh1 = 351,
            ScrSignalDeltaPh2 = 352,
            ScrSignalDeltaPh2Ph1 = 353,
            ScrSignalDeltaPh3 = 354,
            ScrSignalDeltaPh3Ph1 = 355,
            ScrSignalDeltaPh3Ph2 = 356,
            ScrSignalDeltaPh3Ph2Ph1 = 357,

            MotorPhaseLossDetect = 401,
            MotorPhaseLossRunDetectRYB = 402,
            MotorPhaseLossRunDetectRBY = 403,

            SupplyFrequency = 501,
            UnderVoltage = 601,
            Sensing = 701,

            Overlap = 710,
            OverlapDelta = 760,
            OverlapPh1 = 711,
            OverlapPh2 = 712,
            OverlapPh3 = 713,

            Fan1 = 801,
            Fan2 = 802,
            ScrShorted = 1001,
            CurrentLow = 1101,
            RampUpCurrentLimit = 1201,
            RampDownCurrentLimit = 1202,
            Overload = 1301,
            OverloadShearpin = 1302,
            CurrentShearpin = 1401,
            Thermistor = 1501,
            External = 1601,
            ModbusComms = 1701,
            Bypass1 = 1801,
            Bypass2 = 1802,
            BypassOpen = 1803,
            Cover = 1901,
            RemoteStartOn = 2001,
            TripRemoteStartOn = 2002,
            RotationL1L2L3 = 2101,
            RotationL1L3L2 = 2102,
            OscillatorFail = 2201,
            AddressError = 2202,
            HardTrapError = 2203,
            StackError = 2204,
            MathError = 2205,
            DMACError = 2206,
            SoftTrapError = 2207,
            ReservedTrap7 = 2208,
            INT0 = 2209,
            IC1 = 2210,
            Interrupt4 = 2211,
            IC2Interrupt = 2212,
            SPI1ErrInterrupt = 2213,
            SPI1Interrupt = 2214,
            U1RXInterrupt = 2215,
            U1TXInterrupt = 2216,
            DMA1Interrupt = 2217,
            NVMInterrupt = 2218,
            SI2C1Interrupt = 2219,
            MI2C1Interrupt = 2220,
            CM1Interrupt = 2221,
            AD2Interrupt = 2222,
            IC7Interrupt = 2223,
            IC8Interrupt = 2224,
            DMA2Interrupt = 2225,
            U2RXInterrupt = 2226,
            U2TXInterrupt = 2227,
            SPI2ErrInterrupt = 2228,
            SPI2Interrupt = 2229,
            C1RxRdyInterrupt = 2230,
            C1Interrupt = 2231,
            DMA3Interrupt = 2232,
            IC3Interrupt = 2233,
            IC4Interrupt = 2234,
            IC5Interrupt = 2235,
            IC6Interrupt = 2236,
            PMPInterrupt = 2237,
            DMA4Interrupt = 2238,
            SI2C2Interrupt = 2239,
            MI2C2Interrupt = 2240,
            C2RxRdyInterrupt = 2241,
            C2Interrupt = 2242,
            PWMSpEventMatchInterrupt = 2243,
            QEI1Interrupt = 2244,
            DCIEInterrupt = 2245,
            DCIInterrupt = 2246,
            DMA5Interrupt = 2247,
            RTCCInterrupt = 2248,
            Interrupt63 = 2249,
            Interrupt64 = 2250,
            U1ErrInterrupt = 2251,
            U2ErrInterrupt = 2252,
            CRCInterrupt = 2253,
            DMA6Interrupt = 2254,
            DMA7Interrupt = 2255,
            C1TxReqInterrupt = 2256,
            C2TxReqInterrupt = 2257,
            Interrupt72 = 2258,
            PWMSecSpEventMatchInterrupt = 2259,
            Interrupt74 = 2260,
            QEI2Interrupt = 2261,
            Interrupt76 = 2262,
            Interrupt77 = 2263,
            Interrupt78 = 2264,
            Interrupt79 = 2265,
            Interrupt80 = 2266,
            U3ErrInterrupt = 2267,
            U3RXInterrupt = 2268,
            U3TXInterrupt = 2269,
            Interrupt84 = 2270,
            Interrupt85 = 2271,
            USB1Interrupt = 2272,
            U4ErrInterrupt = 2273,
            U4RXInterrupt = 2274,
            U4TXInterrupt = 2275,
            SPI3ErrInterrupt = 2276,
            SPI3Interrupt = 2277,
            IC9Interrupt = 2278,
            PWM1Interrupt = 2279,
            PWM2Interrupt = 2280,
            PWM3Interrupt = 2281,
            PWM4Interrupt = 2282,
            PWM5Interrupt = 2283,
            PWM6Interrupt = 2284,
            PWM7Interrupt = 2285,
            Interrupt101 = 2286,
            Interrupt102 = 2287,
            Interrupt103 = 2288,
            Interrupt104 = 2289,
            Interrupt105 = 2290,
            Interrupt106 = 2291,
            Interrupt107 = 2292,
            Interrupt108 = 2293,
            Interrupt109 = 2294,
            Interrupt110 = 2295,
            Interrupt111 = 2296,
            Interrupt112 = 2297,
            Interrupt113 = 2298,
            Interrupt114 = 2299,
            CurrentSensor1 = 2301,
            CurrentSensor2 = 2303,
            SGY200StopCodeInit = 2402,
            SGY200StopCodeInitPnus = 2404,
            SGY200StopCodeOverloadStartUp = 2406,
            SGY200StopCodePnuManager = 2408,
            SGY200StopCodeOverloadInit = 2410,
            SGY200StopCodeCurrentInit = 2412,
            SGY200StopCodeWhile = 2420,
            SGY200StopCodeJobScheduler = 2422,
            SGY200StopCodeMainSM = 2424,
            SGY200StopCodeIpcAcyclicSM = 2426,
            SGY200StopCodeModbusSM = 2428,
            SGY200StopCodeSaveSM = 2430,
            SGY200StopCodeLogSM = 2432,
            SGY200StopCodeVTUnlockSM = 2434,
            SGY200StopCodeAnybusProcess = 2436,
            SGY200StopCodeTestJobScheduler = 2490,
            SGY200StopCodeTestMainSM = 2492,
            SGY100Lock_OscillatorFail = 2501,
            SGY100Lock_AddressError = 2502,
            SGY100Lock_StackError = 2503,
            SGY100Lock_MathError = 2504,
            SGY100Lock_U1RX = 2505,
            SGY100Lock_U1TX = 2506,
            SGY100Lock_SPI2Err = 2507,
            SGY100Lock_GPUTimeOut = 2508,
            SGY100Lock_TRAP0 = 2509,
            SGY100Lock_MainLoop0 = 2510,
            SGY100Lock_MainLoop1 = 2511,
            SGY100Lock_MainLoop2 = 2512,
            SGY100Lock_MainLoop3 = 2513,
            SGY100Lock_MainLoop4 = 2514,
            SGY100Lock_MainLoop5 = 2515,
            SGY100Lock_MainLoop6 = 2516,
            SGY100Lock_MainLoop7 = 2517,
            SGY100Lock_MainLoop8 = 2518,
            SGY100Lock_MainLoop9 = 2519,
            SGY100Lock_MainLoop10 = 2520,
            SGY100Lock_MainLoop11 = 2521,
            SGY100Lock_MainLoop12 = 2522,
            SGY100Lock_MainLoop13 = 2523,
            SGY100Lock_MainLoop14 = 2524,
            SGY100Lock_MainLoop15 = 2525,
            SGY100Lock_MainLoop16 = 2526,
            SGY100Lock_MainLoop17 = 2527,
            SGY100Lock_MainLoop18 = 2528,
            SGY100Lock_MainLoop19 = 2529,
            SGY100Lock_Comms = 2530,
            SGY100Lock_KeyPadInputs = 2531,
            SGY800Lock_None = 2550,
            SGY800Lock_End = 2599,
            SDTimeoutLogSM = 2601,
            SDTimeoutEventLog = 2602,
            SDTimeoutRequest = 2603,
            Interrupt115 = 2701,
            Interrupt116 = 2702,
            Interrupt117 = 2703,
            DMA8Interrupt = 2704,
            DMA9Interrupt = 2705,
            DMA10Interrupt = 2706,
            DMA11Interrupt = 2707,
            SPI4ErrInterrupt = 2708,
            SPI4Interrupt = 2709,
            OC10Interrupt = 2710,
            IC10Interrupt = 2711,
            OC11Interrupt = 2712,
            IC11Interrupt = 2713,
            OC12Interrupt = 2714,
            IC12Interrupt = 2715,
            DMA12Interrupt = 2716,
            DMA13Interrupt = 2717,
            DMA14Interrupt = 2718,
            Interrupt133 = 2719,
            OC13Interrupt = 2720,
            IC13Interrupt = 2721,
            OC14Interrupt = 2722,
            IC14Interrupt = 2723,
            OC15Interrupt = 2724,
            IC15Interrupt = 2725,
            OC16Interrupt = 2726,
            IC16Interrupt = 2727,
            ICDInterrupt = 2728,
            Interrupt143 = 2729
        }



        /// <summary>
        /// Trip categories indexed by trip code / 100: 1301 gives 13, which is 0x0D, Overload.
        /// Values without a member, such as 24 from the 24xx codes or 9 from the 9xx codes, render
        /// as their digits.
        /// </summary>
        public enum TripTypeGroup
        {
            Input_Side_Phase_Loss = 0x01,
            MaximumTempExceeded = 0x02,
            ThyristorFiring = 0x03,
            MotorSidePhaseLoss = 0x04,
            SupplyFrequencyOutsideLimits = 0x05,
            ControlVoltageTooLow = 0x06,
            SensingFault = 0x07,
            FanProblem = 0x08,
            ShortCircuitThyristor = 0x0A,
            LowCurrent = 0x0B,
            CurrentLimitTimeout = 0x0C,
            Overload = 0x0D,
            Shearpin = 0x0E,
            PTCThermistor = 0x0F,
            External = 0x10,
            Communications = 0x11,
            BypassRelay = 0x12,
            CoverOpen = 0x13,
            RemoteStart = 0x14,
            L1_L3_L2 = 0x15,
            MPU = 0x16,
            CurrentSensor = 0x17,
            Operation3 = 0x18,
            Operation1 = 0x19,
            Operation2 = 0x1A,
            MainBoardExtra = 0x1B
        }

        /// <summary>
        /// Dwell lines store their event code minus 300 here, so 300 gives NoChangeDelta and 304
        /// gives FourthChange; the members are 0 to 4 by position.
        /// </summary>
        public enum Change_Over_MethodType
        {
            NoChangeDelta,
            PrimaryChange,
            SecondaryChange,
            ThirdChange,
            FourthChange
        }
        /// <summary>
        /// Shut-down codes from field 18 of ShutDown lines. OverlapFiringEn is 9002 by following
        /// 9001, and any other integer is shown as its digits.
        /// </summary>
        public enum ShutDownType
        {
            VedgeFiringEn = 9001,
            OverlapFiringEn
        }



        public enum lg
        {
            Entry,
            Time,
            EV,
            IR,
            IM,
            P1,
            P2,
            P3,
            FM,
            FD,
            UI,
            UT,
            DI,
            DT,
            I,
            KW,
            HS,
            OL,
            TC,
        }

        /// <summary>
        /// Event_Entry text for a line that does not split into 19 fields; PopulateItem appends the
        /// first field in brackets.
        /// </summary>
        private const string CORRUPTED_EVENT = "Corrupt Event";

        /// <summary>
        /// Last value ProcessCell produced for PNU 18, used to scale "Norm" cells. It is static and
        /// not reset by firstInList, so it carries across lines and files until the next PNU 18
        /// cell.
        /// </summary>
        static double last_motor_amp = 0.0;



        /// <summary>
        /// Run lines store their event code minus 100 here. For example 112 gives 12,
        /// L1__L3__L2_Delta, which PopulateItem displays as "L1-L3-L2 Delta" by turning "__" into
        /// "-" and "_" into a space. Values not listed, such as 3, show as their digits.
        /// </summary>
        public enum rotationType
        {
            None = 0,
            L1__L2__L3,
            L1__L3__L2,
            L1__L2__L3_Delta = 11,
            L1__L3__L2_Delta,
            L1__L2__L3_ParamChange = 21,
            L1__L3__L2_ParamChange,
            L1__L2__L3_Delta_ParamChange = 31,
            L1__L3__L2_Delta_ParamChange
        }


        /// <summary>
        /// Text per event type, shared by all instances. It has eleven entries, so an event type
        /// not among them is absent from the map.
        /// </summary>
        public static Dictionary<eventType, string> EvDescrips = new Dictionary<eventType, string>
        {
            {eventType.Init, "The control supply has been applied and unit has successfully initialised"},
            {eventType.PowerOff, "TBD"},
            {eventType.StartSignal, "TBD"},
            {eventType.Run, "The start signal has been applied and the start ramp has begun"},
            {eventType.Dwell, "The start ramp has been completed and the motor is at full voltage"},
            {eventType.IersOn, "The motor is at a low load and the saving feature is active"},
            {eventType.IersOff, "The motor is at a high load and the saving feature is disabled"},
            {eventType.Stop, "The stop ramp has been  completed"},
            {eventType.ShutDown, "The soft stop ramp is completed and may have been shortened to suit the load"},
            {eventType.Trip, "The unit has tripped on a fault"},
            {eventType.Corrupt, "??????"}
        };

        /// <summary>
        /// Raw field 5 from the last Run, ShutDown or Trip line, which Cnv200nsToDegrees treats as
        /// the count for 90 degrees. It is NaN until the first such line and is never reset by
        /// firstInList.
        /// </summary>
        static float lastFreq = Single.NaN;
        /// <summary>
        /// Earliest timestamp seen since the last firstInList reset; HandleTime measures
        /// Time_Stamp__s and Time_Stamp__ms from it. MaxValue means nothing has been seen yet.
        /// </summary>
        static DateTime startTime = DateTime.MaxValue;
        /// <summary>
        /// Timestamp of the previously parsed line; HandleTime measures the deltas from it and then
        /// overwrites it.
        /// </summary>
        static DateTime lastTime = DateTime.MaxValue;
        /// <summary>
        /// Log format version that decides which fields each event type reads. It is set from
        /// LogVer on firstInList (0 in lookup mode), from a '-' suffix on an Init line, and by
        /// SGYLogVersionChanged.
        /// </summary>
        protected static int logVersion = 0;
        /// <summary>
        /// True power of the last IersOn line in kW, from which IersOff subtracts its minimum
        /// saving. 0 means none recorded since the last firstInList reset.
        /// </summary>
        protected static float lastIersPower = 0;
        /// <summary>
        /// Motor current from the last Init, Dwell, IersOn, IersOff, Stop, ShutDown or Trip line,
        /// used to scale the Run start current limit. -1 means none seen; firstInList never resets
        /// it.
        /// </summary>
        static int lastMotorCurrent = -1;
        static List<List<LogEventPartDescriptor>> LogDescriptors = new List<List<LogEventPartDescriptor>>();
        /// <summary>
        /// Lookup from the field 6 text of an Init line to Model_Number text. Keys must match the
        /// field text exactly, and a miss shows the field text with "?" appended.
        /// </summary>
        static Dictionary<string, string> SGY_to_SR55 = new Dictionary<string, string>()
        {
            {"101","017" },
            {"103","021" },
            {"105","027" },
            {"107","034" },
            {"109","040" },
            {"111","052" },
            {"113","065" },
            {"115","077" },
            {"117","096" },
            {"201","124" },
            {"203","156" },
            {"205","180" },
            {"301","242" },
            {"303","302" },
            {"305","361" },
            { "307","414"},
            { "309","477"}
        };
        /// <summary>
        /// Lookup used by ProcessCell for PNU 11 after the value is masked to its low 9 bits; a
        /// miss appends "?" to the masked number.
        /// </summary>
        static Dictionary<string, string> AGY_to_SR35 = new Dictionary<string, string>()
        {
            {"101","017" },
            {"103","022" },
            {"105","027" },
            {"107","034" },
            {"109","041" },
            {"111","052" },
            {"113","065" },
            {"201","077" },
            {"203","100" },
            { "205","125"},
            { "207","156"},
            { "209","192"},
            { "301","242"},
            { "303","302"},
            { "305","361"}
        };

        static List<List<string>> LogRows = null;
        /// <summary>
        /// True while the current file is decoded by heading lookup, as chosen on the firstInList
        /// line. It is static, so switching it also changes how StringPropertyByName behaves for
        /// every existing instance.
        /// </summary>
        static bool decode_by_lookup = false;
        /// <summary>
        /// Property name derived from mSelectedName for reflection when decode_by_lookup is false;
        /// null until the setter runs.
        /// </summary>
        string mSelectedNameReconstructed = null;
        /// <summary>
        /// Index into PropertyValues chosen by the setter when decode_by_lookup is true.
        /// </summary>
        int mSelectNameIdx = 0;

        /// <summary>
        /// Reads one column of this item by heading name: the setter picks the column and the
        /// getter returns its text. The mode follows the static decode_by_lookup at each call, so
        /// set and get must happen under the same mode.
        /// </summary>
        public string StringPropertyByName
        {
            get
            {
                if (decode_by_lookup)
                    return PropertyValues[mSelectNameIdx];
                else
                {
                    // The reconstructed name must equal a public string property's name; otherwise
                    // GetProperty returns null and the GetValue call throws.
                    return mSelectedNameReconstructed == null ? null : (string)this.GetType().GetProperty(mSelectedNameReconstructed).GetValue(this, null);
                }
            }
            set
            {
                // In lookup mode the name, with underscores turned back into spaces, is matched
                // against GroupSortedHeadings keys, and the position of its value becomes the
                // PropertyValues index. IndexOf compares tuples by value, so headings sharing one
                // tuple resolve to the first. Otherwise "HeatSink Temp (°C)" becomes
                // "HeatSink_Temp_(°C)", then "HeatSink_Temp__°C)", "HeatSink_Temp__°C" and finally
                // "HeatSink_Temp__dC".
                mSelectedName = value;
                if (decode_by_lookup)
                {
                    var val = LogHelper.GroupSortedHeadings.FirstOrDefault(kvp => kvp.Key == mSelectedName.Replace("_", " ")).Value;
                    mSelectNameIdx = LogHelper.GroupSortedHeadings.Values.ToList().IndexOf(val);
                }
                else
                    mSelectedNameReconstructed = mSelectedName.Replace(' ', '_').Replace("(", "_").Replace(")", "").Replace("°", "d");
            }
        }

        /// <summary>
        /// Fills the named properties from one line treated as event ev. ev chooses how fields are
        /// read, while Event_Type ends up as the type decoded from field 2.
        /// </summary>
        public LogItem(string line, eventType ev)
        {
            PopulateItem(this, line, ev);
        }

        /// <summary>
        /// Processes Data into a human readable form. 
        /// Handles units , mutipliers etc
        /// </summary>
        /// <param name="value"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        string ProcessCell(string value, LogEventPartDescriptor description)
        {

            // A descriptor with an enum list turns the raw text into its label by exact key match
            // and skips all number scaling; an unknown key shows "Enum err".
            if (description.EnumList.Count > 0)
            {
                if (description.EnumList.ContainsKey(value))
                    return description.EnumList[value];
                else
                    return "Enum err";
            }

            double d;
            // Norm values are 128ths of the motor current from the last PNU 18 cell. With
            // last_motor_amp 10, "256" becomes 256 / 128 * 10 = "20.0"; text that does not parse
            // passes through unchanged.
            if (description.Unit == "Norm")
            {
                if (Double.TryParse(value, out d))
                {
                    d = d / 128;
                    d = d * last_motor_amp;
                    value = d.ToString("0.0");
                }
            }

            // Scaling runs unless multiplier and divider are both 1 and offset is 0, and it works
            // on the already normalised text. For example "50" with multiplier 3, divider 2 and
            // offset 1 gives 50 * 3 / 2 + 1 = "76.0"; non-numeric text becomes "not number".
            if (!(description.Multiplier == 1 && description.Divider == 1) || description.Offset != 0)
            {
                if (Double.TryParse(value, out d))
                {
                    d = d * description.Multiplier;
                    d = d / description.Divider;
                    d = d + description.Offset;
                    value = d.ToString("0.0");
                }
                else
                    value = "not number";
            }
            // Records this cell, after the steps above, as the motor current for later Norm cells,
            // so a PNU 18 cell must come before the Norm cells it should scale. Unlike the
            // TryParse calls above, Double.Parse throws on non-numeric text.
            if (description.PNU == 18)
            {
                last_motor_amp = Double.Parse(value);
            }
            // Only the low 9 bits of the integer are looked up: 613 & 0x1ff is 101, which is a key
            // in AGY_to_SR35. A masked number with no key is shown followed by "?".
            if (description.PNU == 11)
            {
                value = (Int32.Parse(value) & 0x1ff).ToString();
                string v;
                if (AGY_to_SR35.TryGetValue(value, out v))
                    value = v;
                else
                    value = value + "?";
            }
            return value;
        }
        /// <summary>
        /// General constructor read a line from flat file and create an item 
        /// </summary>
        /// <param name="line"></param>
        /// <param name="LogVer"></param>
        public LogItem(string line, int LogVer, bool firstInList, string decodeFile, ParameterInformation ParamInfo)
        {
            // The first line of a file resets the per-file statics and fixes the decode mode, and
            // later lines keep the state left by earlier ones. lastFreq, last_motor_amp,
            // lastMotorCurrent and prevUSBVersion are not reset here.
            if (firstInList)
            {
                startTime = DateTime.MaxValue;
                lastTime = DateTime.MaxValue;
                logVersion = LogVer;
                lastIersPower = 0f; ;
                // Any decode file name other than the empty string selects lookup mode for the
                // whole file.
                decode_by_lookup = decodeFile != "";
                if (decode_by_lookup)
                {
                    // Lookup mode sets logVersion to 0 instead of LogVer; Log_Version for its rows
                    // comes from Init field 3 below.
                    logVersion = 0;
                    LogRows = new List<List<string>>();
                }
            }

            lineParts = line.Split(',');
            //Check for a real log line
            int entryNum;
            // Only a line whose first field is an integer counts as an entry; anything else, such
            // as a blank or header line, leaves child null.
            if (Int32.TryParse(lineParts[0], out entryNum))
            {
                Event_Entry = entryNum.ToString();
                // Exactly 19 fields are required, and a numbered line with any other count becomes
                // a CorruptedLine. A 19-field line whose field 2 is not an integer leaves child
                // null.
                if (lineParts.Length == 19)
                {
                    if (Int32.TryParse(lineParts[2], out entryNum))
                    {
                        // Codes below 100 map directly to an event type, and larger codes are
                        // rounded down to their hundred, so 307 and 399 both give the type for
                        // 300.
                        eventType et = entryNum < 100 ? (eventType)entryNum : (eventType)(entryNum / 100 * 100);
                        mEventType_code = et;
                        Event_Type = et.ToString();

                        if (decode_by_lookup)
                        {

                            // A fresh list per item; its positions are the column indices the
                            // StringPropertyByName getter reads.
                            PropertyValues = new List<string>();
                            PropertyValues.Add(lineParts[0]); // entry
                            // HandleTime must run before Date_Stamp, Time_Stamp and Time_Delta__s
                            // are added, since it sets them. A timestamp that fails to parse adds
                            // "?Corrupted" for date and time and null for the delta, because
                            // nothing defaults them in this constructor.
                            HandleTime(this, lineParts[1]);
                            PropertyValues.Add(Event_Type); // entry description
                            PropertyValues.Add(Date_Stamp); // Date
                            PropertyValues.Add(Time_Stamp); // Time Stamp
                            PropertyValues.Add(Time_Delta__s); // Delta Time
                            Log_Version = "-";
                            // Init lines carry the log version as a '-' suffix on field 3: "123-7"
                            // gives Log_Version "7" and leaves "123" in field 3 for the
                            // descriptors below. Without a suffix the version is taken as "01",
                            // and other events keep "-".
                            if (mEventType_code == eventType.Init)
                            {
                                if (lineParts[3].Contains('-'))
                                {
                                    Log_Version = lineParts[3].Split('-')[1];
                                    lineParts[3] = lineParts[3].Split('-')[0];
                                }
                                else
                                    Log_Version = "01";

                            }

                            // Descriptors for this event type in field order: descriptor i
                            // describes field i + 3, after entry, time and event code.
                            var listOfDescs = LogHelper.LogEventDescriptions[et];
                            // The order of this list fixes the column order of PropertyValues,
                            // which StringPropertyByName relies on.
                            List<viewerGroup> VGs = new List<viewerGroup>
                            {
                                    viewerGroup.DisplayGroupIdent,
                                    viewerGroup.DisplayGroupSetting,
                                    viewerGroup.DisplayGroupSetting2,
                                    viewerGroup.DisplayGroupDynamic,
                                    viewerGroup.DisplayGroupDynamic2,
                                    viewerGroup.DisplayGroupAdvanced,
                                    viewerGroup.DisplayGroupNeutral,
                                    viewerGroup.DisplayGroupHidden
                            };
                            // Each heading is tested against every group, so each heading
                            // contributes at most one value, added during its own group's pass.
                            foreach (var viewerGroup in VGs)
                            {
                                int lpCnt = 0;
                                foreach (var heading in LogHelper.Headings)
                                {
                                    // Ident headings are covered by the five fixed columns above,
                                    // so they are skipped in every pass and the DisplayGroupIdent
                                    // pass adds nothing.
                                    if (heading.Value.Item1 == viewerGroup.DisplayGroupIdent)
                                        continue;
                                    string s = "-";
                                    if (heading.Value.Item1 == viewerGroup)
                                    {
                                        // Four headings take item data rather than a field: the
                                        // log version, the ticks from HandleTime, and the whole
                                        // raw line, which serves both "Raw" and "Model No".
                                        switch (heading.Key)
                                        {
                                            case "Log Version":
                                                s = Log_Version;
                                                break;
                                            case "RawTicks":
                                                s = RawTicks.ToString();
                                                break;
                                            case "Raw":
                                                s = line;
                                                break;
                                            case "Model No":
                                                s = line;
                                                break;
                                            default:

                                                // Linear search for the descriptor named like the
                                                // heading, whose index gives the field. A heading
                                                // with no descriptor for this event keeps "-".
                                                for (lpCnt = 0; lpCnt < listOfDescs.Count; lpCnt++)
                                                {
                                                    if (listOfDescs[lpCnt].PNUName == heading.Key)
                                                    {
                                                        // For Init lines with a version suffix, field 3 here
                                                        // is already the stripped text.
                                                        s = ProcessCell(lineParts[lpCnt + 3], listOfDescs[lpCnt]);
                                                        break;
                                                    }
                                                }
                                                // Headings whose text before any '<' is "Last Trip"
                                                // are rendered by ParamInfo once a value was found;
                                                // "-" is left as it is.
                                                if (s != "-" && heading.Key.Split('<')[0] == "Last Trip")
                                                    s = ParamInfo.RenderTripCode(s);
                                                break;

                                        }
                                        // One value is added per heading of the current group,
                                        // which keeps PropertyValues aligned with the heading
                                        // order. child becomes this object only once some heading
                                        // has been added.
                                        PropertyValues.Add(s);
                                        child = this;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without lookup, the line goes to the subclass for its event type;
                            // types without a case leave child null.
                            switch (et)
                            {
                                case eventType.Init:
                                    child = new InitLogItem(line);
                                    break;
                                case eventType.Dwell:
                                    child = new DwellLogItem(line);
                                    break;
                                case eventType.IersOff:
                                    child = new IERSOffLogItem(line);
                                    break;
                                case eventType.IersOn:
                                    child = new IERSOnLogItem(line);
                                    break;
                                case eventType.Run:
                                    child = new RunLogItem(line);
                                    break;
                                case eventType.ShutDown:
                                    child = new ShutDownLogItem(line);
                                    break;
                                case eventType.Stop:
                                    child = new StopLogItem(line);
                                    break;
                                case eventType.Trip:
                                    child = new TripLogItem(line);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Numbered lines with a field count other than 19.
                    child = new CorruptedLine(line);
                }
            }
            else
            {
                //The first line on the file is usually blank so we'll ignore that
                child = null;
            }
        }
        /// <summary>
        /// Gets the properties on the parent, may (as now) be useful to compare and group properties.
        /// </summary>
        public List<string> PropertyValues { get; protected set; }
        /// <summary>
        /// Heading map shared through LogHelper; its key order and values are what the
        /// StringPropertyByName setter searches.
        /// </summary>
        public Dictionary<string, Tuple<viewerGroup, int>> PropertyHeaders
        {
            get
            {
                if (LogHelper.GroupSortedHeadings == null)
                {

                }
                return LogHelper.GroupSortedHeadings;
            }
        }

        /// <summary>
        /// Display properties are strings named after their headings. Spaces and '(' become '_',
        /// ')' is dropped and '°' becomes 'd', so StringPropertyByName can find them by reflection,
        /// and renaming one breaks that lookup for its heading.
        /// </summary>
        public string Event_Entry { get; set; }
        public string Event_Type { get; protected set; }
        public string Date_Stamp { get; protected set; }
        public string Time_Stamp { get; protected set; }
        public string Time_Delta__s { get; protected set; }
        public string Software_Version__USB { get; protected set; }
        public string Model_Number { get; protected set; }
        public string i___rated__A { get; protected set; }
        public string Motor_Current__A { get; protected set; }
        public string Application { get; protected set; }
        public string Trip_Class { get; protected set; }
        public string Start_Current_Limit_Level__A { get; protected set; }
        public string Automatic_Pedestal { get; protected set; }
        public string Automatic_End_Start__1 { get; protected set; }
        public string Automatic_Stop { get; protected set; }
        public string Automatic_End_Stop { get; protected set; }
        public string Automatic_Smooth_Stop { get; protected set; }
        public string Phase_Rotation { get; protected set; }
        public string Line_Frequency_Hz { get; protected set; }
        public string Current_Irms__A { get; protected set; }
        public string Approx_Vrms__V { get; protected set; }
        public string Time_To_Start__s { get; protected set; }
        public string Max_Start_Current__A { get; protected set; }
        public string Stop_Time__s { get; protected set; }
        public string Stop_Current__A { get; protected set; }
        public string BackStop__d { get; protected set; }
        public string Delay_Angle__d { get; protected set; }
        public string Overload__p { get; protected set; }
        public string Full_Voltage_Power__kW { get; protected set; }
        public string Min_Saving__kW { get; protected set; }
        public string True_Power_P__kW { get; protected set; }
        public string HeatSink_Temp__dC { get; protected set; }
        public string Last_Trip { get; protected set; }
        public string Auto_Reset_Active { get; protected set; }
        public string Auto_Reset_Attempts { get; protected set; }
        public string Time_Current_Limited__s { get; protected set; }
        public string Auto_Ramp_Enable { get; protected set; }
        public string Change_Over_Method { get; protected set; }
        public string Event_Code { get; protected set; }
        public string Initial_Degree_90 { get; protected set; }
        public string Log_Version { get; protected set; }
        public string Max_Delay__d { get; protected set; }
        public string Max_Delay_Saving__d { get; protected set; }
        public string Opt_High_Level { get; protected set; }
        public string Opt_Low_Level { get; protected set; }
        public string Opt_Low_Level_Modified__A { get; protected set; }
        public string Opt_Rate_Down { get; protected set; }
        public string Opt_Rate_Up { get; protected set; }
        public string Ph1_Volts__V { get; protected set; }
        public string Ph2_Phase_Angle__d { get; protected set; }
        public string Ph2_Volts__V { get; protected set; }
        public string Ph3_Phase_Angle__d { get; protected set; }
        public string Ph3_Volts__V { get; protected set; }
        public string Ref_PF__d { get; protected set; }
        public string Saved__kW { get; protected set; }
        public string Scr_Firing_Mode { get; protected set; }
        public string Service_Code_Stall { get; protected set; }
        public string Service_Code_Backstop { get; protected set; }
        public string Service_Code_Controller { get; protected set; }
        public string Shut_Down_Code_Raw { get; protected set; }
        public string Shut_Down_Code { get; protected set; }
        public string Start_Current_Limit_Level__A_Norm { get; protected set; }
        public string Start_PF__d { get; protected set; }
        public string Start_Saving_Level { get; protected set; }
        public string StopAddress100 { get; protected set; }
        public string Stop_CL_Normal { get; protected set; }
        public string Stop_Code__2 { get; protected set; }
        public string Stop_Code__3 { get; protected set; }
        public string Stop_Code__4 { get; protected set; }
        public string Stop_Code__5 { get; protected set; }
        public string Stop_Code__6 { get; protected set; }
        public string Stop_Code__7 { get; protected set; }
        public string Stop_Code__11 { get; protected set; }
        public string Stop_Code__12 { get; protected set; }
        public string Stop_Code__13 { get; protected set; }
        public string Stop_Code__14 { get; protected set; }
        public string Stop_Code__15 { get; protected set; }
        public string Stop_Code__16 { get; protected set; }
        public string Stop_Code__17 { get; protected set; }
        public string Time_Stamp__s { get; protected set; }
        public string Time_Stamp__ms { get; protected set; }
        public string Time_Delta__ms { get; protected set; }
        public string Trip_Code_General { get; protected set; }
        public string Trip_Code_MPU { get; protected set; }
        /// <summary>
        /// Publicly settable, unlike most; PopulateItem puts field 18 text here for Init and Trip
        /// lines.
        /// </summary>
        public string Trip_Code_Raw { get; set; }
        public string TripDecoded { get; protected set; }
        public string Raw { get; protected set; }
        /// <summary>
        /// Result of the list constructor: this object in lookup mode, a per-event subclass or
        /// CorruptedLine otherwise, or null for lines that are not entries.
        /// </summary>
        public LogItem child { get; protected set; }

        /// <summary>
        /// Puts "-" into every display property so that fields an event or version does not read
        /// show a placeholder. PopulateItem calls it at the start of each pass, clearing what a
        /// previous pass wrote. Event_Entry, TripDecoded, Raw and RawTicks are not touched.
        /// </summary>
        static void DefaultAll(LogItem logI)
        {
            logI.Application = "-";
            logI.Auto_Ramp_Enable = "-";
            logI.Automatic_End_Start__1 = "-";
            logI.Automatic_Pedestal = "-";
            logI.BackStop__d = "-";
            logI.Change_Over_Method = "-";
            logI.Motor_Current__A = "-";
            logI.i___rated__A = "-";
            logI.Date_Stamp = "-";
            logI.Event_Code = "-";
            logI.Event_Type = "-";
            logI.Delay_Angle__d = "-";
            logI.Line_Frequency_Hz = "-";
            logI.HeatSink_Temp__dC = "-";
            logI.Initial_Degree_90 = "-";
            logI.Max_Delay__d = "-";
            logI.Max_Delay_Saving__d = "-";
            logI.Max_Start_Current__A = "-";
            logI.Min_Saving__kW = "-";
            logI.Opt_High_Level = "-";
            logI.Opt_Low_Level = "-";
            logI.Opt_Rate_Down = "-";
            logI.Opt_Rate_Up = "-";
            logI.Overload__p = "-";
            logI.Trip_Class = "-";
            logI.Ph1_Volts__V = "-";
            logI.Approx_Vrms__V = "-";
            logI.Ph2_Phase_Angle__d = "-";
            logI.Ph2_Volts__V = "-";
            logI.Ph3_Phase_Angle__d = "-";
            logI.Ph3_Volts__V = "-";
            logI.True_Power_P__kW = "-";
            logI.Ref_PF__d = "-";
            // Current_Irms__A alone is defaulted to an empty string rather than "-".
            logI.Current_Irms__A = "";
            logI.Phase_Rotation = "-";
            logI.Saved__kW = "-";
            logI.Scr_Firing_Mode = "-";
            logI.Model_Number = "-";
            logI.Software_Version__USB = "-";
            logI.Start_Current_Limit_Level__A = "-";
            logI.Start_Current_Limit_Level__A_Norm = "-";
            logI.Start_PF__d = "-";
            logI.Stop_CL_Normal = "-";
            logI.Stop_Current__A = "-";
            logI.Automatic_Stop = "-";
            logI.Automatic_End_Stop = "-";
            logI.Automatic_Smooth_Stop = "-";
            logI.Stop_Time__s = "-";
            logI.Shut_Down_Code_Raw = "-";
            logI.Shut_Down_Code = "-";
            logI.Time_Current_Limited__s = "-";
            logI.Time_Delta__ms = "-";
            logI.Time_Delta__s = "-";
            logI.Time_Stamp = "-";
            logI.Time_Stamp__ms = "-";
            logI.Time_Stamp__s = "-";
            logI.Time_To_Start__s = "-";
            logI.Trip_Code_Raw = "-";
            logI.Last_Trip = "-";
            logI.Service_Code_Controller = "-";
            logI.Service_Code_Stall = "-";
            logI.Service_Code_Backstop = "-";
            logI.Start_Saving_Level = "-";
            logI.StopAddress100 = "-";
            logI.Opt_Low_Level_Modified__A = "-";
            logI.Stop_Code__2 = "-";
            logI.Stop_Code__3 = "-";
            logI.Stop_Code__4 = "-";
            logI.Stop_Code__5 = "-";
            logI.Stop_Code__6 = "-";
            logI.Stop_Code__7 = "-";
            logI.Stop_Code__11 = "-";
            logI.Stop_Code__12 = "-";
            logI.Stop_Code__13 = "-";
            logI.Stop_Code__14 = "-";
            logI.Stop_Code__15 = "-";
            logI.Stop_Code__16 = "-";
            logI.Stop_Code__17 = "-";
            logI.Full_Voltage_Power__kW = "-";
            logI.Trip_Code_MPU = "-";
            logI.Trip_Code_General = "-";
            logI.Auto_Reset_Active = "-";
            logI.Auto_Reset_Attempts = "-";
            logI.Log_Version = "-";
        }

        /// <summary>
        /// Software version text last seen by SGYLogVersionChanged. It is static and not reset per
        /// file, so a version equal to it is not mapped again.
        /// </summary>
        static string prevUSBVersion = "Not Set";

        /// <summary>
        /// Converts watts text to kW with three decimals, so "1500" gives "1.500". Any parse
        /// failure gives "Err", and parsing and formatting use the current culture.
        /// </summary>
        static string CnvWtokW(string inValue)
        {
            try
            {
                float v = float.Parse(inValue) / 1000f;
                return v.ToString("0.000");
            }
            catch
            {
                return "Err";
            }
        }
        /// <summary>
        /// Multiplies the raw count by 0.0000008 and returns the reciprocal, so 12500 gives 0.01
        /// and then "100.00". Zero returns "0.00" instead of dividing by zero, and unparsable text
        /// gives "Err".
        /// </summary>
        static string Cnv200nsToHz(string inValue)
        {
            try
            {
                float v = float.Parse(inValue) * 0.0000008f;
                if (v == 0f)
                    return "0.00";
                return (1.0 / v).ToString("0.00");
            }
            catch
            {
                return "Err";
            }
        }
        /// <summary>
        /// Scales a raw count against lastFreq, taken as 90 degrees: with lastFreq 12500, "6250"
        /// gives 6250 / 12500 * 90 = "45.0". Before any Run, ShutDown or Trip line sets lastFreq,
        /// the raw text is returned with "(Raw 200ns)" appended.
        /// </summary>
        static string Cnv200nsToDegrees(string inValue)
        {
            try
            {
                if (Single.IsNaN(lastFreq))
                    return inValue + "(Raw 200ns)";
                return ((float.Parse(inValue) / lastFreq) * 90.0).ToString("0.0");
            }
            catch
            {
                return "Err";
            }
        }
        /// <summary>
        /// Pads day, month, hour, minute and second to two digits and milliseconds to three, so
        /// "1/2/yyyy 3:4:5.6" becomes "01/02/yyyy 03:04:05.006". A single millisecond digit
        /// therefore counts as milliseconds, not tenths. Missing pieces throw
        /// IndexOutOfRangeException, which HandleTime catches.
        /// </summary>
        static string padDateTime(string DateT)
        {
            string[] DandT = DateT.Split(' ');
            string[] datePart = DandT[0].Split('/');
            string[] time = DandT[1].Split(':');
            string[] secMilsec = time[2].Split('.');
            return String.Format("{0}/{1}/{2} {3}:{4}:{5}.{6}",
                datePart[0].PadLeft(2, '0'),
                datePart[1].PadLeft(2, '0'),
                datePart[2],
                time[0].PadLeft(2, '0'),
                time[1].PadLeft(2, '0'),
                secMilsec[0].PadLeft(2, '0'),
                secMilsec[1].PadLeft(3, '0'));
        }
        /// <summary>
        /// Parses field 1 and fills the date, time, elapsed and delta properties. It also updates
        /// the static startTime and lastTime, so calls must follow file order.
        /// </summary>
        static void HandleTime(LogItem logI, string DateTimeString)
        {
            DateTime DT;
            string padded;
            // a time without its space, colons or dot is left as it is, and so marked corrupted below
            try { padded = padDateTime(DateTimeString); } catch (IndexOutOfRangeException) { padded = DateTimeString; }

            // After padding, the text must match day/month/year with 24-hour time and milliseconds
            // exactly, in the invariant culture.
            if (DateTime.TryParseExact(padded, "dd/MM/yyyy HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture,
                          System.Globalization.DateTimeStyles.None, out DT))
            {
                logI.RawTicks = DT.Ticks;
                // Both times start at MaxValue, so the first parsed line sets them. A line earlier
                // than the start moves the start back.
                if (DT < startTime)
                    startTime = DT;
                // Moving lastTime back to an earlier line makes that line's delta 0 rather than
                // negative.
                if (DT < lastTime)
                    lastTime = DT;
                // Date_Stamp uses the current culture's short date pattern, so its text differs
                // between machines; Time_Stamp drops the milliseconds.
                logI.Date_Stamp = DT.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                logI.Time_Stamp = DT.ToString("HH:mm:ss");
                logI.Time_Stamp__s = (DT - startTime).TotalSeconds.ToString("0.000");
                logI.Time_Stamp__ms = (DT - startTime).TotalMilliseconds.ToString();
                // A line exactly at the start time shows "-" deltas; this holds for the first line
                // and for any line that moved startTime back.
                if (logI.Time_Stamp__ms == "0")
                {
                    logI.Time_Delta__s = "-";
                    logI.Time_Delta__ms = "-";
                }
                else
                {
                    // For a previous line at 10.000 s and this one at 12.500 s, Time_Delta__s is
                    // "2.50" and Time_Delta__ms is "2500".
                    logI.Time_Delta__s = (DT - lastTime).TotalSeconds.ToString("0.00");
                    logI.Time_Delta__ms = (DT - lastTime).TotalMilliseconds.ToString();
                }
                lastTime = DT;
            }
            else
            {
                // An unparsed time leaves RawTicks and the elapsed and delta properties as they
                // were, with startTime and lastTime unchanged.
                logI.Date_Stamp = "?Corrupted";
                logI.Time_Stamp = "?Corrupted";
            }
        }
        /// <summary>
        /// Derives the log version from Software_Version__USB and returns true when it differs from
        /// logVersion, updating logVersion so PopulateItem parses the line again with the new
        /// layout. When the repeat pass yields the same version text, that text equals
        /// prevUSBVersion, Log_Version takes logVersion, and the result is false.
        /// </summary>
        static bool SGYLogVersionChanged(LogItem logI)
        {
            // In PopulateItem only Run lines, and Init lines at version 5 or later, set a software
            // version; all other lines leave the version unchanged.
            if (logI.Software_Version__USB == "-")
                return false;
            // A version text is mapped only when it differs from the previous one, and an unlisted
            // text keeps the current version.
            if (logI.Software_Version__USB != prevUSBVersion)
            {
                prevUSBVersion = logI.Software_Version__USB;
                switch (logI.Software_Version__USB)
                {
                    case "V022":
                    case "V028":
                    case "V030":
                        logI.Log_Version = "2";
                        break;
                    case "V034":
                    case "V037":
                    case "V038":
                        logI.Log_Version = "3";
                        break;
                    case "V040 or V041":
                    case "V042":
                    case "V044 or V045":
                        logI.Log_Version = "4";
                        break;
                    case "V049":
                        logI.Log_Version = "5";
                        break;
                    case "V053":
                    case "V055 V5502 or V5504":
                    case "V5506":
                    case "V5700":
                    case "V5701":
                    case "V5900":
                    case "V5901":
                    case "V5904":
                    case "V5905":
                    case "V5907":
                    case "V5910":
                    case "V5916":
                    case "V5934":
                    case "V5935":
                    case "V5952":
                        logI.Log_Version = "7";
                        break;
                    case "V5954":
                        logI.Log_Version = "8";
                        break;
                    default:
                        logI.Log_Version = logVersion.ToString();
                        break;
                }
            }
            else
            {
                // A repeated version text inherits logVersion.
                if (logI.Log_Version == "-")
                    logI.Log_Version = logVersion.ToString();
            }
            // Log_Version must be integer text here, and each branch above produces such text.
            if (logI.Log_Version != logVersion.ToString())
            {
                logVersion = int.Parse(logI.Log_Version);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Decodes field 18 as a trip code into TripDecoded, Last_Trip and StopAddress100. A code
        /// of 0 or non-integer text leaves them as they were: "-" after DefaultAll, with
        /// TripDecoded left null on a new item.
        /// </summary>
        static void ProcessTripEntry(LogItem logI)
        {
            logI.Trip_Code_Raw = logI.lineParts[18];
            int tc;
            if (Int32.TryParse(logI.Trip_Code_Raw, out tc))
            {
                if (tc != 0)
                {
                    logI.mTrip_Code = (TripType)tc;
                    // Codes 2550 to 2599 reuse the names 50 lower. For example 2555 becomes 2505,
                    // SGY100Lock_U1RX, which is shown as "SGY800Lock_U1RX" and after InsertWhite
                    // as "SGY800 Lock U1 RX". mTrip_Code keeps the lowered value.
                    if (logI.mTrip_Code >= TripType.SGY800Lock_None && logI.mTrip_Code <= TripType.SGY800Lock_End)
                    {
                        logI.mTrip_Code -= 50;
                        logI.TripDecoded = logI.mTrip_Code.ToString();
                        logI.TripDecoded = logI.TripDecoded.Replace("SGY100", "SGY800");
                    }
                    else
                        logI.TripDecoded = logI.mTrip_Code.ToString();

                    logI.TripDecoded = InsertWhite(logI.TripDecoded);
                    // The group comes from the hundreds of the raw code: 1301 / 100 = 13,
                    // Overload, so Last_Trip reads "Overload(1301)".
                    string tripGen = ((TripTypeGroup)(tc / 100)).ToString();
                    // Two codes override the group text: ThermalSensor gives "Thermal Sensor" and
                    // RotationL1L3L2 (2102) gives "L1 L2 L3". Code 2101 keeps its group name,
                    // which InsertWhite turns into "L1 L3 L2".
                    if (logI.mTrip_Code == TripType.ThermalSensor)
                        tripGen = "Thermal Sensor";
                    if (logI.mTrip_Code == TripType.RotationL1L3L2)
                        tripGen = "L1 L2 L3";
                    tripGen = InsertWhite(tripGen);

                    logI.Last_Trip = tripGen + "(" + tc.ToString() + ")";
                    // Codes 2500 to 2599, including the raw SGY800 range, carry an address in
                    // fields 10 and 11. For msb 1 and lsb 32 this gives (1 << 16) + 32 = 65568,
                    // shown as "0x10020". If either field is not an integer the address reads
                    // "?Corrupted".
                    if (tc / 100 == 25)
                    {
                        int lsb = 0,
                            msb = 0;
                        if (Int32.TryParse(logI.lineParts[10], out msb) &&
                            Int32.TryParse(logI.lineParts[11], out lsb))
                        {
                            logI.StopAddress100 = String.Format("0x{0:X}", ((msb << 16) + lsb));
                        }
                        else
                            logI.StopAddress100 = "?Corrupted";
                    }
                    else
                        logI.StopAddress100 = "-";

                }
            }


        }
        /// <summary>
        /// Fills the named properties for one line treated as event ev. Each pass starts from
        /// DefaultAll, so a pass repeated after a version change overwrites everything from the
        /// pass before.
        /// </summary>
        static void PopulateItem(LogItem logI, string line, eventType ev)
        {
            // Repeats while SGYLogVersionChanged reports a new log version, so the
            // version-dependent field choices below are redone with that version.
            do
            {
                DefaultAll(logI);
                logI.Event_Type = ev.ToString();

                logI.Raw = line;
                logI.lineParts = logI.Raw.Split(',');
                // A line that does not split into exactly 19 fields keeps every default except
                // Event_Entry. The break leaves the loop without a version check, so such a line
                // is not reparsed.
                if (logI.lineParts.Length != 19)
                {
                    logI.Event_Entry = CORRUPTED_EVENT;
                    if (logI.lineParts.Length != 0)
                        logI.Event_Entry += ("(" + logI.lineParts[0] + ")");
                    break;
                }

                HandleTime(logI, logI.lineParts[1]);
                int v;
                if (Int32.TryParse(logI.lineParts[0], out v))
                    logI.Event_Entry = v.ToString();
                else
                    logI.Event_Entry = "Corrupt";

                if (Int32.TryParse(logI.lineParts[2], out v))
                {
                    logI.Event_Code = v.ToString();

                    // Event_Type is rewritten from field 2 with the same rounding as the list
                    // constructor, so it can differ from ev, which still selects the case below.
                    eventType et = v < 100 ? (eventType)v : (eventType)(v / 100 * 100);
                    logI.Event_Type = et.ToString();
                }
                else
                {
                    logI.Event_Code = "Corrupt";
                    logI.Event_Type = "Corrupt";
                }


                switch (ev)
                {
                    case eventType.Init:
                        // Below version 5, field 3 is the rated current. This check uses
                        // logVersion as it was before this line's own suffix is read below.
                        if (logVersion < 5)
                            logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        // Keeps the motor current for the next Run line's start current limit;
                        // int.Parse needs integer text here.
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        logI.Trip_Code_Raw = logI.lineParts[18];
                        ProcessTripEntry(logI);

                        string sr55_version;
                        // Model_Number is looked up from field 6 first; at version 7 or later it
                        // is replaced by the raw field below.
                        if (SGY_to_SR55.TryGetValue(logI.lineParts[6], out sr55_version))
                            logI.Model_Number = sr55_version;
                        else
                            logI.Model_Number = logI.lineParts[6] + "?";

                        // A '-' suffix on field 3 sets logVersion for this line and later ones, so
                        // "123-7" sets 7 and leaves "123". The version checks below then use the
                        // new value.
                        if (logI.lineParts[3].Contains('-'))
                        {
                            logVersion = Int32.Parse(logI.lineParts[3].Split('-')[1]);
                            logI.lineParts[3] = logI.lineParts[3].Split('-')[0];
                        }
                        // From version 5, field 3 is decoded as a software version, the rated
                        // current moves to field 5, and fields 7 to 15 fill Stop_Code__4 to
                        // Stop_Code__15.
                        if (logVersion >= 5)
                        {
                            logI.Software_Version__USB = Helper.CnvVer200toVerUSB(logI.lineParts[3]);
                            logI.i___rated__A = logI.lineParts[5];
                            logI.Stop_Code__4 = logI.lineParts[7];
                            logI.Stop_Code__5 = logI.lineParts[8];
                            logI.Stop_Code__6 = logI.lineParts[9];
                            logI.Stop_Code__7 = logI.lineParts[10];
                            logI.Stop_Code__11 = logI.lineParts[11];
                            logI.Stop_Code__12 = logI.lineParts[12];
                            logI.Stop_Code__13 = logI.lineParts[13];
                            logI.Stop_Code__14 = logI.lineParts[14];
                            logI.Stop_Code__15 = logI.lineParts[15];
                        }
                        // Version 7 adds stop codes in fields 16 and 17 and uses the model text
                        // without lookup.
                        if (logVersion >= 7)
                        {
                            logI.Model_Number = logI.lineParts[6];
                            logI.Stop_Code__16 = logI.lineParts[16];
                            logI.Stop_Code__17 = logI.lineParts[17];
                        }
                        break;
                    // Run lines set a software version, so they can trigger a reparse through
                    // SGYLogVersionChanged.
                    case eventType.Run:
                        logI.Software_Version__USB = Helper.CnvVer200toVerUSB(logI.lineParts[3]);
                        logI.Model_Number = logI.lineParts[4];
                        logI.Initial_Degree_90 = logI.lineParts[5];
                        // Field 5 becomes lastFreq for later degree conversions and gives the line
                        // frequency here; float.Parse throws on non-numeric text.
                        lastFreq = float.Parse(logI.Initial_Degree_90);
                        logI.Line_Frequency_Hz = Cnv200nsToHz(logI.Initial_Degree_90);
                        logI.Ph2_Phase_Angle__d = logI.lineParts[6];
                        logI.Ph3_Phase_Angle__d = logI.lineParts[7];
                        if (Int32.TryParse(logI.lineParts[8], out v))
                        {
                            logI.Application = ((ApplicationType)v).ToString();
                            logI.Application = InsertWhite(logI.Application);
                        }
                        else
                            logI.Application = "Corrupted";
                        logI.Trip_Class = logI.lineParts[9];
                        logI.Start_Current_Limit_Level__A_Norm = logI.lineParts[10];
                        // The start current limit is given in 128ths of motor current, so 384
                        // gives 3.0. It is shown as "3.0 * Mtr Current" before any motor current
                        // is known, or as "60.0" when the last motor current is 20.
                        if (lastMotorCurrent == -1)
                            logI.Start_Current_Limit_Level__A = ((float.Parse(logI.Start_Current_Limit_Level__A_Norm) / 128.0)).ToString("0.0 * Mtr Current");
                        else
                            logI.Start_Current_Limit_Level__A = ((float.Parse(logI.Start_Current_Limit_Level__A_Norm) * lastMotorCurrent) / 128.0).ToString("0.0");
                        logI.Automatic_Pedestal = logI.lineParts[11];
                        logI.Automatic_End_Start__1 = logI.lineParts[12];
                        logI.Auto_Ramp_Enable = logI.lineParts[13];
                        // Auto reset fields exist only from version 8.
                        if (logVersion >= 8)
                        {
                            logI.Auto_Reset_Active = logI.lineParts[14];
                            logI.Auto_Reset_Attempts = logI.lineParts[15];
                        }
                        logI.HeatSink_Temp__dC = logI.lineParts[16];
                        // The rotation comes from the event code, not from a data field; see
                        // rotationType.
                        logI.mRotation = (rotationType)(int.Parse(logI.lineParts[2]) - 100);
                        logI.Phase_Rotation = logI.mRotation.ToString().Replace("__", "-").Replace("_", " ");
                        break;
                    // Dwell reads field 9 according to the version: time current limited from
                    // version 8, delay angle before that.
                    case eventType.Dwell:
                        logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        logI.Scr_Firing_Mode = logI.lineParts[8];
                        logI.Max_Start_Current__A = logI.lineParts[10];
                        logI.Time_To_Start__s = logI.lineParts[11];

                        logI.Current_Irms__A = logI.lineParts[14];
                        // A zero power field shows "-" rather than "0.000".
                        logI.Full_Voltage_Power__kW = CnvWtokW(logI.lineParts[15]);
                        if (logI.lineParts[15] == "0")
                            logI.Full_Voltage_Power__kW = "-";
                        logI.HeatSink_Temp__dC = logI.lineParts[16];

                        logI.Overload__p = logI.lineParts[17];

                        logI.Approx_Vrms__V = logI.lineParts[5];
                        logI.Automatic_Stop = logI.lineParts[6];
                        logI.Automatic_End_Stop = logI.lineParts[7];
                        logI.Stop_CL_Normal = logI.lineParts[12];
                        logI.Automatic_Smooth_Stop = logI.lineParts[13];
                        if (logVersion >= 8)
                        {
                            logI.Time_Current_Limited__s = logI.lineParts[9];
                        }
                        else
                        {
                            logI.Delay_Angle__d = logI.lineParts[9];
                        }
                        // The change-over method is the event code minus 300, so only codes 300 to
                        // 304 map to a named member.
                        logI.mChange_Over_Method = (Change_Over_MethodType)(int.Parse(logI.lineParts[2]) - 300);
                        logI.Change_Over_Method = logI.mChange_Over_Method.ToString();
                        break;
                    // IersOn stores its power in lastIersPower for the next IersOff line, skipping
                    // the "-" and "Err" texts.
                    case eventType.IersOn:
                        logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        logI.Ph1_Volts__V = logI.lineParts[5];
                        logI.Ph2_Volts__V = logI.lineParts[6];
                        logI.Ph3_Volts__V = logI.lineParts[7];
                        logI.Scr_Firing_Mode = logI.lineParts[8];
                        logI.Delay_Angle__d = logI.lineParts[9];

                        logI.Opt_High_Level = logI.lineParts[10];
                        logI.Opt_Rate_Up = logI.lineParts[11];
                        logI.Opt_Low_Level = logI.lineParts[12];

                        logI.Current_Irms__A = logI.lineParts[14];

                        logI.Opt_Rate_Down = logI.lineParts[13];
                        logI.True_Power_P__kW = CnvWtokW(logI.lineParts[15]);
                        if (logI.lineParts[15] == "0")
                            logI.True_Power_P__kW = "-";
                        logI.HeatSink_Temp__dC = logI.lineParts[16];
                        logI.Overload__p = logI.lineParts[17];
                        // The text is parsed back in the same culture CnvWtokW formatted it in.
                        if (logI.True_Power_P__kW != "-" && logI.True_Power_P__kW != "Err" &&
                            logI.True_Power_P__kW != null)
                            lastIersPower = float.Parse(logI.True_Power_P__kW);
                        break;
                    // Fields 5 to 7 exist from version 3, and field 5 changes meaning at version
                    // 4. Fields 9 to 13 are converted to degrees against lastFreq.
                    case eventType.IersOff:
                        logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        if (logVersion >= 3)
                        {
                            if (logVersion >= 4)
                                logI.Opt_Low_Level_Modified__A = logI.lineParts[5];
                            else
                                logI.Service_Code_Controller = logI.lineParts[5];
                            logI.Service_Code_Stall = logI.lineParts[6];
                            logI.Service_Code_Backstop = logI.lineParts[7];
                        }
                        logI.Scr_Firing_Mode = logI.lineParts[8];
                        logI.Max_Delay_Saving__d = Cnv200nsToDegrees(logI.lineParts[9]);
                        logI.Max_Delay__d = Cnv200nsToDegrees(logI.lineParts[10]);
                        logI.Start_PF__d = Cnv200nsToDegrees(logI.lineParts[11]);
                        logI.BackStop__d = Cnv200nsToDegrees(logI.lineParts[12]);
                        logI.Current_Irms__A = logI.lineParts[14];
                        logI.Ref_PF__d = Cnv200nsToDegrees(logI.lineParts[13]);
                        logI.Min_Saving__kW = CnvWtokW(logI.lineParts[15]);
                        if (logI.lineParts[15] == "0")
                            logI.Min_Saving__kW = "-";
                        logI.HeatSink_Temp__dC = logI.lineParts[16];
                        logI.Overload__p = logI.lineParts[17];
                        // The saving is the last IersOn power minus this minimum saving, shown as
                        // float text without fixed decimals, so 5.000 and 2.000 give "3". With no
                        // IersOn power since the reset, or a zero minimum field, it shows "-".
                        if (logI.Min_Saving__kW != "-" && lastIersPower != 0.0)
                            logI.Saved__kW = (lastIersPower - float.Parse(logI.Min_Saving__kW)).ToString();
                        else
                            logI.Saved__kW = "-";
                        break;
                    // Stop shares the IersOff layout for fields 3 to 9, and its trip codes in
                    // fields 10 and 11 exist from version 7.
                    case eventType.Stop:
                        logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        if (logVersion >= 3)
                        {
                            if (logVersion >= 4)
                                logI.Opt_Low_Level_Modified__A = logI.lineParts[5];
                            else
                                logI.Service_Code_Controller = logI.lineParts[5];
                            logI.Service_Code_Stall = logI.lineParts[6];
                            logI.Service_Code_Backstop = logI.lineParts[7];
                        }
                        logI.Scr_Firing_Mode = logI.lineParts[8];
                        logI.Max_Delay_Saving__d = Cnv200nsToDegrees(logI.lineParts[9]);
                        if (logVersion >= 7)
                        {
                            logI.Trip_Code_MPU = logI.lineParts[10];
                            logI.Trip_Code_General = logI.lineParts[11];
                        }
                        logI.Stop_Current__A = logI.lineParts[12];
                        logI.Stop_Time__s = logI.lineParts[13];
                        logI.Current_Irms__A = logI.lineParts[14];
                        logI.True_Power_P__kW = CnvWtokW(logI.lineParts[15]);
                        if (logI.lineParts[15] == "0")
                            logI.True_Power_P__kW = "-";
                        logI.HeatSink_Temp__dC = logI.lineParts[16];
                        logI.Overload__p = logI.lineParts[17];
                        break;
                    // ShutDown, like Run and Trip, updates lastFreq from field 5.
                    case eventType.ShutDown:
                        logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        logI.Line_Frequency_Hz = Cnv200nsToHz(logI.lineParts[5]);
                        logI.Ph2_Phase_Angle__d = logI.lineParts[6];
                        logI.Ph3_Phase_Angle__d = logI.lineParts[7];

                        logI.Delay_Angle__d = logI.lineParts[9];
                        logI.Initial_Degree_90 = logI.lineParts[5];
                        lastFreq = float.Parse(logI.Initial_Degree_90);

                        logI.Scr_Firing_Mode = logI.lineParts[8];
                        logI.Max_Start_Current__A = logI.lineParts[10];
                        logI.Time_To_Start__s = logI.lineParts[11];
                        logI.Stop_Current__A = logI.lineParts[12];
                        logI.Stop_Time__s = logI.lineParts[13];
                        logI.Current_Irms__A = logI.lineParts[14];
                        logI.Full_Voltage_Power__kW = CnvWtokW(logI.lineParts[15]);
                        if (logI.lineParts[15] == "0")
                            logI.Full_Voltage_Power__kW = "-";
                        logI.HeatSink_Temp__dC = logI.lineParts[16];
                        logI.Overload__p = logI.lineParts[17];
                        logI.Shut_Down_Code_Raw = logI.lineParts[18];
                        if (Int32.TryParse(logI.lineParts[18], out v))
                        {
                            // Any integer is cast, but only 9001 and 9002 have names and others
                            // show as digits. Non-integer text shows "Unknow(" followed by the raw
                            // text.
                            logI.mShut_Down_Code = (ShutDownType)v;
                            logI.Shut_Down_Code = logI.mShut_Down_Code.ToString();
                        }
                        else
                            logI.Shut_Down_Code = "Unknow(" + logI.Shut_Down_Code_Raw + ")";
                        break;
                    // Trip lines decode field 18 through ProcessTripEntry before the remaining
                    // fields, and phase and delay angles of "0" display as "-".
                    case eventType.Trip:
                        logI.i___rated__A = logI.lineParts[3];
                        logI.Motor_Current__A = logI.lineParts[4];
                        lastMotorCurrent = int.Parse(logI.Motor_Current__A);
                        logI.Trip_Code_Raw = logI.lineParts[18];
                        ProcessTripEntry(logI);

                        logI.Initial_Degree_90 = logI.lineParts[5];
                        lastFreq = float.Parse(logI.Initial_Degree_90);
                        logI.Ph2_Phase_Angle__d = logI.lineParts[6];
                        if (logI.Ph2_Phase_Angle__d == "0")
                            logI.Ph2_Phase_Angle__d = "-";
                        logI.Ph3_Phase_Angle__d = logI.lineParts[7];
                        if (logI.Ph3_Phase_Angle__d == "0")
                            logI.Ph3_Phase_Angle__d = "-";
                        logI.Scr_Firing_Mode = logI.lineParts[8];
                        logI.Delay_Angle__d = logI.lineParts[9];
                        // Stop codes in fields 10 and 11 exist from version 5, and auto reset
                        // fields from version 8.
                        if (logVersion >= 5)
                        {
                            logI.Stop_Code__2 = logI.lineParts[10];
                            logI.Stop_Code__3 = logI.lineParts[11];
                        }
                        if (logVersion >= 8)
                        {
                            logI.Auto_Reset_Active = logI.lineParts[14];
                            logI.Auto_Reset_Attempts = logI.lineParts[15];
                        }
                        if (logI.Delay_Angle__d == "0")
                            logI.Delay_Angle__d = "-";
                        logI.HeatSink_Temp__dC = logI.lineParts[16];
                        logI.Overload__p = logI.lineParts[17];


                        break;

                    default:
                        break;
                }
            } while (SGYLogVersionChanged(logI));
        }



        /// <summary>
        /// Inserts a space before an upper-case letter or digit that follows a lower-case letter,
        /// and before an upper-case letter that follows a digit, then turns underscores into
        /// spaces. For example "FanLowInertia" gives "Fan Low Inertia", and null gives an empty
        /// string.
        /// </summary>
        private static string InsertWhite(string str)
        {
            string r = "";
            char last = '@';
            if (str == null)
                return "";
            foreach (var ch in str)
            {
                // last starts as '@', which is neither a letter nor a digit, so no space is put
                // before the first character.
                if ((char.IsLower(last) && (char.IsUpper(ch) || char.IsNumber(ch))) || (char.IsNumber(last) && char.IsUpper(ch)))
                {
                    r += " ";
                }
                r += ch;
                last = ch;
            }
            // '_' is neither a letter nor a digit, so no space is inserted beside one, and each
            // underscore becomes exactly one space.
            r = r.Replace("_", " ");
            return r;
        }
        /// <summary>
        /// Trip code decoded by ProcessTripEntry. It is NotATrip when the item has no non-zero trip
        /// code or was built in lookup mode, and for SGY800 codes it is the value lowered by 50.
        /// </summary>
        public TripType GetTripCode()
        {
            return mTrip_Code;
        }

        /// <summary>
        /// Parses Event_Type back into eventType. Member names such as "Corrupt" and numeric text
        /// both parse, but placeholder text such as "-" makes Enum.Parse throw.
        /// </summary>
        public eventType GetEventType()
        {
            return (eventType)Enum.Parse(typeof(eventType), Event_Type);
        }
    }
}
