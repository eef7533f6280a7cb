/*
 * Turns a DRS status answer into drum rotation change data. The constructor copies each field from
 * the response and uses a NO_ constant when a tag is missing. It then derives the direction from
 * the raw direction value together with the speed it has just set. Static helpers split the raw
 * diagnostic code: the top 16 bits become the change data's code, and NACK and algorithm codes
 * come from that value's high and low bytes.
 */
using System;

using GalleDor.Utilities;

namespace GalleDor.DrumRotation.IBB
{
    public class TCAIOBoxChangeData : TDrumRotationChangeData
    {
        private const string TAG = "TCAIOBoxChangeData";

        private const int CLOCKWISE_DRS_VALUE = 1;
        private const int COUNTER_CLOCKWISE_DRS_VALUE = 0;

        /// <summary>
        /// These sentinels stand in for missing tags. NO_ANSWER_ID_VALUE also switches off
        /// duplicate filtering in the IO-box sensor.
        /// </summary>
        public const int NO_DIRECTION_VALUE = -1;
        public const double NO_SPEED_VALUE = 0.0f;
        public const int NO_INTERVAL_VALUE = -1;
        public const double NO_TURNCOUNT_VALUE = -1;
        public const int NO_FLOW_COUNT_VALUE = -1;
        /// <summary>
        /// Speeds whose absolute value is below this are reported as Stopped, whatever direction
        /// the device sends.
        /// </summary>
        public const double MINIMUM_RPM = 0.1;
        public  const double NO_WATER_ADDED_VALUE = 0.0f;
        public  const int NO_WASHOUT_SENSOR_STATE_VALUE = 0;
        public const int NO_ANSWER_ID_VALUE = 0;
      
        /// <summary>
        /// The IO-box sensor uses this to set its request interval, where -1 is clamped up to the
        /// minimum.
        /// </summary>
        public int Interval;
        public int FlowMeterPulseCount;
        public  int FlowCount2;
        public  int FlowCount3;
        public  int FlowCount4;
        public  double TurnCountCharging;
        public  double TurnCountDischarging;
        public  double WaterAdded;
        public  int WashoutSensorState;
        public int AnswerId;
        /// <summary>
        /// This reads RotationSpeed, so the constructor must set the speed first. A direction of 1
        /// with a speed of 0.05 gives Stopped, and any value other than -1, 0 or 1 also gives
        /// Stopped.
        /// </summary>
        TDrumRotationDirection DetermineDirection(int Direction)
        {
            if(Direction == NO_DIRECTION_VALUE )
            {
                return TDrumRotationDirection.Stopped;
            }
            if(Math.Abs(RotationSpeed) < MINIMUM_RPM)
            {
                return TDrumRotationDirection.Stopped;
            }

            if(Direction == CLOCKWISE_DRS_VALUE )
            {
                return TDrumRotationDirection.Clockwise;
            }

            if(Direction == COUNTER_CLOCKWISE_DRS_VALUE )
            {
                return TDrumRotationDirection.CounterClockwise;
            }


            return TDrumRotationDirection.Stopped;
        }

        /// <summary>
        /// &gt;&gt; on int is an arithmetic shift, so a raw code with its top bit set gives a
        /// negative result.
        /// </summary>
        private static int GetExtendedDiagnosticCode(int diagnosticCode)
        {
            return diagnosticCode >> 16;
        }

        /// <summary>
        /// A missing code maps to the base's NO_DIAGNOSTIC_CODE rather than to 0.
        /// </summary>
        public static int InterpretDiagnosticCode( TIBBInt32 diagnosticCode )
        {
            if(diagnosticCode == null || !diagnosticCode.HasValue )
            {
                return NO_DIAGNOSTIC_CODE;
            }
            return GetExtendedDiagnosticCode(diagnosticCode.Value);
        }

        /// <summary>
        /// These two helpers expect the already-shifted code. A raw value of 0x12345678 shifts to
        /// 0x1234, which gives NACK 0x12 and algorithm 0x34.
        /// </summary>
        public static int GetNACKDiagnosticCode(int diagnosticCode)
        {
            return (diagnosticCode & 0xFF00) >> 8;
        }

        public static int GetAlgorithmDiagnosticCode(int diagnosticCode)
        {
            return (diagnosticCode & 0x00FF);
        }


  
        public TCAIOBoxChangeData(TDrumRotationSensorType aSensorType,
                                  ushort aSource,
                                  TCAGetDRSStatusResponse aData)
        {
            SensorType = aSensorType;
            Source  = aSource;
            TCADRSStatusOut lResponse =  aData.response;
            // Speed is assigned before direction because DetermineDirection checks it.
            RotationSpeed = lResponse.Speed.HasValue ? lResponse.Speed.Value : NO_SPEED_VALUE;
            RotationCount = lResponse.TurnCount.HasValue ?  lResponse.TurnCount.Value : NO_TURNCOUNT_VALUE;
            int direction = lResponse.Direction.HasValue ? lResponse.Direction.Value : NO_DIRECTION_VALUE;
            RotationDirection = DetermineDirection(direction);
            Interval =  lResponse.Interval.HasValue ? lResponse.Interval.Value : NO_INTERVAL_VALUE;
            // FlowCount1 is stored under the name FlowMeterPulseCount.
            FlowMeterPulseCount = lResponse.FlowCount1.HasValue ?  lResponse.FlowCount1.Value : NO_FLOW_COUNT_VALUE;
            FlowCount2 = lResponse.FlowCount2.HasValue ? lResponse.FlowCount2.Value : NO_FLOW_COUNT_VALUE;
            FlowCount3 = lResponse.FlowCount3.HasValue ? lResponse.FlowCount3.Value : NO_FLOW_COUNT_VALUE;
            FlowCount4 = lResponse.FlowCount4.HasValue ? lResponse.FlowCount4.Value : NO_FLOW_COUNT_VALUE;
            DiagnosticCode  = InterpretDiagnosticCode(lResponse.DiagnosticCode);
            TurnCountCharging = lResponse.TurnCountCharging.HasValue ? lResponse.TurnCountCharging.Value : NO_TURNCOUNT_VALUE;
            TurnCountDischarging = lResponse.TurnCountDischarging.HasValue ? lResponse.TurnCountDischarging.Value : NO_TURNCOUNT_VALUE;
            WaterAdded = lResponse.WaterAdded.HasValue ? lResponse.WaterAdded.Value : NO_WATER_ADDED_VALUE;
            WashoutSensorState = lResponse.WashoutSensorState.HasValue ? lResponse.WashoutSensorState.Value : NO_WASHOUT_SENSOR_STATE_VALUE;
            AnswerId = lResponse.AnswerId.HasValue ? lResponse.AnswerId.Value : NO_ANSWER_ID_VALUE;
       }
    }
}
