/*
 * Finds sunrise and sunset times for a latitude and longitude in the machine's local time zone,
 * using TSolar's per-day values. The ByDate methods turn TSolar's value, taken as days after
 * midnight, into a DateTime on the given date, and map NaN to TFCDateTime.MaxValue to mean no
 * event. Next and Previous search day by day from a starting time, and the Event dispatchers and
 * the Today, Tomorrow and Yesterday wrappers choose among these methods. IsDaylight decides
 * whether NextEvent looks for a sunset or a sunrise.
 */
using System;

using GalleDor.USCulture;
using GalleDor.FCDateTime;

namespace GalleDor.Utilities
{
    public enum TSolarEventType
    {
        Sunrise,
        Sunset
    }

    /// <summary>
    /// Next and Previous are relative to the current moment; Yesterday, Today and Tomorrow give the
    /// event on that calendar day, whether it is already past or still ahead.
    /// </summary>
    public enum TSolarEventOccurrence
    {
        Next,
        Previous,
        Yesterday,
        Today,
        Tomorrow
    }

    /// <summary>
    /// EventDateTime is TFCDateTime.MaxValue when no event was found.
    /// </summary>
    public struct TSolarEvent
    {
        public TSolarEventType EventType;
        public DateTime EventDateTime;
    }

    public static class TCurrentSolar
    {
        /// <summary>
        /// aDays is added to midnight of aDT's date, so 0.25 gives 06:00 of that day. NaN becomes
        /// TFCDateTime.MaxValue, the no-event marker that the ByDate and search methods test for.
        /// </summary>
        public static DateTime ResetTime( DateTime aDT, double aDays )
        {
            return double.IsNaN( aDays ) ? TFCDateTime.MaxValue : aDT.Date + TimeSpan.FromDays( aDays );
        }

        /// <summary>
        /// Hours from UTC for the machine's local zone at that instant, including any
        /// daylight-saving shift in force then; a zone five hours behind UTC gives -5.
        /// </summary>
        public static double GetTimeZone( DateTime aDT )
        {
            return TimeZone.CurrentTimeZone.GetUtcOffset( aDT ).TotalHours;
        }

        #region Event

        /// <summary>
        /// A value outside the enum, which a cast can produce, returns TFCDateTime.MaxValue, the
        /// same as a missing event.
        /// </summary>
        public static DateTime Event( TSolarEventType aSET, TSolarEventOccurrence aSEO, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            switch ( aSET )
            {
                case TSolarEventType.Sunrise:

                    return SunriseEvent( aSEO, aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventType.Sunset:

                    return SunsetEvent( aSEO, aLatitudeInDegrees, aLongitudeInDegrees );

                default:

                    return TFCDateTime.MaxValue;
            }
        }

        /// <summary>
        /// Every case here measures from TFCDateTime.Now through the matching sunrise method.
        /// </summary>
        public static DateTime SunriseEvent( TSolarEventOccurrence aSEO, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            switch ( aSEO )
            {
                case TSolarEventOccurrence.Next:

                    return NextSunrise( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Previous:

                    return PreviousSunrise( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Yesterday:

                    return SunriseYesterday( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Today:

                    return SunriseToday( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Tomorrow:

                    return SunriseTomorrow( aLatitudeInDegrees, aLongitudeInDegrees );

                default:

                    return TFCDateTime.MaxValue;
            }
        }

        public static DateTime SunsetEvent( TSolarEventOccurrence aSEO, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            switch ( aSEO )
            {
                case TSolarEventOccurrence.Next:

                    return NextSunset( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Previous:

                    return PreviousSunset( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Yesterday:

                    return SunsetYesterday( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Today:

                    return SunsetToday( aLatitudeInDegrees, aLongitudeInDegrees );

                case TSolarEventOccurrence.Tomorrow:

                    return SunsetTomorrow( aLatitudeInDegrees, aLongitudeInDegrees );

                default:

                    return TFCDateTime.MaxValue;
            }
        }

        #endregion
        #region Next Sunrise

        public static DateTime NextSunrise( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return NextSunrise( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        /// <summary>
        /// Tries aDT's own day first and then each later day, keeping the first event strictly
        /// after aDT. For example, at 07:00 with today's sunrise at 06:30, day 0 fails the test and
        /// tomorrow's sunrise is returned. Days that return MaxValue are skipped. If all 366 days
        /// return MaxValue, the MaxValue from the last try is returned.
        /// </summary>
        public static DateTime NextSunrise( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            DateTime aNextSunrise = aDT;

            for ( int aDaysAhead = 0; aDaysAhead < 366; aDaysAhead++ )
            {
                aNextSunrise = SunriseByDate( aDT.AddDays( aDaysAhead ), aLatitudeInDegrees, aLongitudeInDegrees );

                if ( ( aNextSunrise != TFCDateTime.MaxValue ) && ( aNextSunrise > aDT ) )
                {
                    break;
                }
            }

            return aNextSunrise;
        }

        #endregion
        #region Previous Sunrise

        public static DateTime PreviousSunrise( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return PreviousSunrise( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        /// <summary>
        /// Mirrors NextSunrise, stepping back from aDT's own day and keeping the first event
        /// strictly before aDT. At 05:00 with today's sunrise at 06:30, yesterday's sunrise is
        /// returned.
        /// </summary>
        public static DateTime PreviousSunrise( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            DateTime aPreviousSunrise = aDT;

            for ( int aDaysFormer = 0; aDaysFormer > -366; aDaysFormer-- )
            {
                aPreviousSunrise = SunriseByDate( aDT.AddDays( aDaysFormer ), aLatitudeInDegrees, aLongitudeInDegrees );

                if ( ( aPreviousSunrise != TFCDateTime.MaxValue ) && ( aPreviousSunrise < aDT ) )
                {
                    break;
                }
            }

            return aPreviousSunrise;
        }

        #endregion
        #region Next Sunset

        public static DateTime NextSunset( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return NextSunset( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        /// <summary>
        /// The same forward search as NextSunrise, run over SunsetByDate; a sunset exactly at aDT
        /// counts as past.
        /// </summary>
        public static DateTime NextSunset( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            DateTime aNextSunset = aDT;

            for ( int aDaysAhead = 0; aDaysAhead < 366; aDaysAhead++ )
            {
                aNextSunset = SunsetByDate( aDT.AddDays( aDaysAhead ), aLatitudeInDegrees, aLongitudeInDegrees );

                if ( ( aNextSunset != TFCDateTime.MaxValue ) && ( aNextSunset > aDT ) )
                {
                    break;
                }
            }

            return aNextSunset;
        }

        #endregion
        #region Previous Sunset

        public static DateTime PreviousSunset( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return PreviousSunset( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        /// <summary>
        /// The same backward search as PreviousSunrise, run over SunsetByDate.
        /// </summary>
        public static DateTime PreviousSunset( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            DateTime aPreviousSunset = aDT;

            for ( int aDaysFormer = 0; aDaysFormer > -366; aDaysFormer-- )
            {
                aPreviousSunset = SunsetByDate( aDT.AddDays( aDaysFormer ), aLatitudeInDegrees, aLongitudeInDegrees );

                if ( ( aPreviousSunset != TFCDateTime.MaxValue ) && ( aPreviousSunset < aDT ) )
                {
                    break;
                }
            }

            return aPreviousSunset;
        }

        #endregion
        #region Sunrise

        /// <summary>
        /// Computes the time twice. The first pass uses the UTC offset at aDT's own time of day.
        /// The second pass uses the offset at the sunrise that the first pass estimated, so on a
        /// day when the offset changes between those two times, the final result uses the offset in
        /// force at sunrise. A MaxValue from the first pass is returned without a second pass.
        /// </summary>
        public static DateTime SunriseByDate( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            double aZone = GetTimeZone( aDT );
            double aTime = TSolar.SunriseTimeLST( aDT, aZone, aLatitudeInDegrees, aLongitudeInDegrees );
            DateTime aTimeEvent = ResetTime( aDT, aTime );

            if ( aTimeEvent == TFCDateTime.MaxValue )
            {
                return aTimeEvent;
            }
            else
            {
                aZone = GetTimeZone( aTimeEvent );
                aTime = TSolar.SunriseTimeLST( aTimeEvent, aZone, aLatitudeInDegrees, aLongitudeInDegrees );

                return ResetTime( aTimeEvent, aTime );
            }
        }

        /// <summary>
        /// Takes its date from Now, so the result may already be past.
        /// </summary>
        public static DateTime SunriseToday( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return SunriseByDate( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        public static DateTime SunriseTomorrow( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return SunriseByDate( TFCDateTime.Now.AddDays( 1 ), aLatitudeInDegrees, aLongitudeInDegrees );
        }

        public static DateTime SunriseYesterday( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return SunriseByDate( TFCDateTime.Now.AddDays( -1 ), aLatitudeInDegrees, aLongitudeInDegrees );
        }

        #endregion
        #region Sunset

        /// <summary>
        /// The same two-pass method as SunriseByDate, using TSolar's sunset value.
        /// </summary>
        public static DateTime SunsetByDate( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            double aZone = GetTimeZone( aDT );
            double aTime = TSolar.SunsetTimeLST( aDT, aZone, aLatitudeInDegrees, aLongitudeInDegrees );
            DateTime aTimeEvent = ResetTime( aDT, aTime );

            if ( aTimeEvent == TFCDateTime.MaxValue )
            {
                return aTimeEvent;
            }
            else
            {
                aZone = GetTimeZone( aTimeEvent );
                aTime = TSolar.SunsetTimeLST( aTimeEvent, aZone, aLatitudeInDegrees, aLongitudeInDegrees );

                return ResetTime( aTimeEvent, aTime );
            }
        }

        public static DateTime SunsetToday( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return SunsetByDate( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        public static DateTime SunsetTomorrow( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return SunsetByDate( TFCDateTime.Now.AddDays( 1 ), aLatitudeInDegrees, aLongitudeInDegrees );
        }

        public static DateTime SunsetYesterday( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return SunsetByDate( TFCDateTime.Now.AddDays( -1 ), aLatitudeInDegrees, aLongitudeInDegrees );
        }
        #endregion
        #region Is It Daylight Now

        public static bool IsDaylight( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return IsDaylight( TFCDateTime.Now, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        /// <summary>
        /// Fills in the local offset at aDT; callers that have their own offset can use the
        /// four-argument form.
        /// </summary>
        public static bool IsDaylight( DateTime aDT, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return IsDaylight( aDT, GetTimeZone( aDT ), aLatitudeInDegrees, aLongitudeInDegrees );
        }

        public static bool IsDaylight( DateTime aDT, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            return TSolar.IsDaylight( aDT, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees );
        }

        #endregion
        #region Next Event

        /// <summary>
        /// In daylight the next event is a sunset, otherwise a sunrise; EventDateTime is MaxValue
        /// if the 366-day search finds neither.
        /// </summary>
        public static TSolarEvent NextEvent( double aLatitudeInDegrees, double aLongitudeInDegrees )
        {
            TSolarEvent aSolarEvent;

            if ( IsDaylight( aLatitudeInDegrees, aLongitudeInDegrees ) )
            {
                aSolarEvent.EventType = TSolarEventType.Sunset;
                aSolarEvent.EventDateTime = NextSunset( aLatitudeInDegrees, aLongitudeInDegrees );
            }
            else
            {
                aSolarEvent.EventType = TSolarEventType.Sunrise;
                aSolarEvent.EventDateTime = NextSunrise( aLatitudeInDegrees, aLongitudeInDegrees );
            }

            return aSolarEvent;
        }

        #endregion
    }
}
