/*
 * Typed view over the body of a DRS status answer. Both constructors pass the fixed tag list to
 * TIBBData; one starts with an empty body and the other reads from an XML node. Each property
 * looks up its tag through a typed getter, so callers check HasValue before reading Value. IsNack
 * tells a NACK reply apart by comparing the Value tag with the NACK constant.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GalleDor.DrumRotation.IBB
{
    public class TCADRSStatusOut : TIBBData
    {
        public TCADRSStatusOut()
            : base(Tags)
        { 
        }

        /// <summary>
        /// This constructor is used by TCAGetDRSStatusResponse to read the converter's body.
        /// </summary>
        public TCADRSStatusOut(XmlNode aRoot)
            : base(aRoot, Tags)
        {
        }
        public TIBBDouble Speed { get { return GetDouble(SPEED_TAG); } }    
        public TIBBInt32 Direction { get { return GetInt32(DIRECTION_TAG); } }
        /// <summary>
        /// This is read from the TurnTotal tag, not from a tag named TurnCount.
        /// </summary>
        public TIBBDouble TurnCount { get { return GetDouble(TURN_COUNT_TAG); } }
        public TIBBInt32 Interval { get { return  GetInt32(INTERVAL_TAG); } }
        public TIBBInt32 FlowCount1 { get { return GetInt32(FLOW_COUNT_1_TAG); } }
        public TIBBInt32 FlowCount2 { get { return GetInt32(FLOW_COUNT_2_TAG); } }
        public TIBBInt32 FlowCount3 { get { return GetInt32(FLOW_COUNT_3_TAG); } }
        public TIBBInt32 FlowCount4 { get { return GetInt32(FLOW_COUNT_4_TAG); } }
        /// <summary>
        /// This is the raw code. TCAIOBoxChangeData splits it into extended, NACK and algorithm
        /// parts.
        /// </summary>
        public TIBBInt32 DiagnosticCode { get { return GetInt32(DIAGNOSTIC_CODE_TAG); } }       
        /// <summary>
        /// TurnCountCharging reads TurnPos and TurnCountDischarging reads TurnNeg, so the names and
        /// tags are crossed in wording only.
        /// </summary>
        public TIBBDouble TurnCountCharging { get { return GetDouble(TURN_COUNT_CHARGING_TAG); } }
        public TIBBDouble TurnCountDischarging { get { return GetDouble(TURN_COUNT_DISCHARGING_TAG); } }
        public TIBBDouble WaterAdded { get { return GetDouble(WATER_ADDED_TAG); } }
        public TIBBInt32 WashoutSensorState { get { return GetInt32(WASHOUT_SENSOR_STATE_TAG); } }
        public TIBBInt32 AnswerId { get { return GetInt32(ANSWER_ID_TAG); } }
        /// <summary>
        /// This is false when the Value tag is missing, has no value, or holds any text other than
        /// the NACK response.
        /// </summary>
        public bool IsNack 
        {
            get
            {
                bool lIsNack = false;
                TIBBString? lValue = GetString(VALUE_TAG);
                if(lValue != null && lValue.HasValue)
                {
                    lIsNack = lValue.Value.Equals(TIBBConstants.NACKResponse);
                } 

                return lIsNack;
            }
        }


        /// <summary>
        /// These strings must match the names used in the message body exactly, or the getters will
        /// find no value.
        /// </summary>
        private const string DIRECTION_TAG = "Direction";
        private const string SPEED_TAG = "Speed";
        private const string TURN_COUNT_TAG = "TurnTotal";
        private const string INTERVAL_TAG = "Interval";
        private const string FLOW_COUNT_1_TAG = "FlowCount1";
        private const string FLOW_COUNT_2_TAG = "FlowCount2";
        private const string FLOW_COUNT_3_TAG = "FlowCount3";
        private const string FLOW_COUNT_4_TAG = "FlowCount4";
        private const string DIAGNOSTIC_CODE_TAG = "DiagCode";
        private const string VALUE_TAG = "Value";

        // ADDED FIELDS
        private const string TURN_COUNT_DISCHARGING_TAG = "TurnNeg";
        private const string TURN_COUNT_CHARGING_TAG = "TurnPos";
        private const string WATER_ADDED_TAG = "WaterAdded";
        private const string WASHOUT_SENSOR_STATE_TAG = "WashoutSensorState";
        private const string ANSWER_ID_TAG = "AnswerId";



        /// <summary>
        /// Both constructors hand this list to the base. It holds all 15 tag constants, so a new
        /// field needs its tag added here as well as declared above.
        /// </summary>
        static private readonly List<string> Tags = new List<String>{    DIRECTION_TAG,
                                                                SPEED_TAG,
                                                                TURN_COUNT_TAG,
                                                                INTERVAL_TAG,
                                                                FLOW_COUNT_1_TAG,
                                                                FLOW_COUNT_2_TAG,
                                                                FLOW_COUNT_3_TAG,
                                                                FLOW_COUNT_4_TAG,
                                                                DIAGNOSTIC_CODE_TAG,
                                                                VALUE_TAG,
                                                                TURN_COUNT_DISCHARGING_TAG,
                                                                TURN_COUNT_CHARGING_TAG,
                                                                WATER_ADDED_TAG,
                                                                WASHOUT_SENSOR_STATE_TAG,
                                                                ANSWER_ID_TAG                                                                    
        };

    }
}
