using System;

namespace GalleDor.Utilities
{
    /// <summary>
    /// All public angles are in degrees and aTimeZone is in hours, positive east of UTC. The
    /// DateTime overloads only derive the Julian century and forward to the JC overloads, so the
    /// two always agree. ToOADate ignores DateTime.Kind, so the UTC offset comes solely from
    /// aTimeZone.
    /// </summary>
    public static class TSolar
    {
        private const double DaysInYear = 365.25;
        /// <summary>
        /// 365.25 * 100 = 36525 days per Julian century.
        /// </summary>
        private const double DaysInCentury = DaysInYear * 100;
        private const double HoursInDay = 24;
        /// <summary>
        /// Adding this turns an OLE Automation date into a Julian date. Subtracting aTimeZone / 24
        /// then moves local time back to UTC. For example, 2000-01-01 12:00 has an OLE date of
        /// 36526.5, so at time zone 0 the sum is 2451545.0.
        /// </summary>
        private const double JulianDateCorrection = 2415018.5;
        /// <summary>
        /// JulianCentury is therefore 0 at 2000-01-01 12:00 UTC and negative before it.
        /// </summary>
        private const double JulianCenturyBase = 2451545;

        /// <summary>
        /// Returns degrees from a radian value
        /// </summary>
        /// <param name="aRadian">The number of radians</param>
        /// <returns>Returns degrees from a radian value</returns>
        public static double Degrees(double aRadian) => aRadian * 180 / Math.PI;

        /// <summary>
        /// Returns radians from a degree value
        /// </summary>
        /// <param name="aDegree">The number of degrees</param>
        /// <returns>Returns radians from a degree value</returns>
        public static double Radians(double aDegree) => aDegree * Math.PI / 180;

        /// <summary>
        /// Returns the current Julian day
        /// </summary>
        /// <param name="aDT">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the current Julian day</returns>
        public static double JulianDate(DateTime aDT, double aTimeZone) => aDT.ToOADate() + JulianDateCorrection - aTimeZone / HoursInDay;

        /// <summary>
        /// Returns the number of Julian centuries
        /// </summary>
        /// <param name="aDT">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the number of Julian centuries</returns>
        public static double JulianCentury(DateTime aDT, double aTimeZone) => ((JulianDate(aDT, aTimeZone) - JulianCenturyBase) / DaysInCentury);

        /// <summary>
        /// Returns the geometric mean longitude of the sun
        /// </summary>
        /// <param name="aDT">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the geometric mean longitude of the sun</returns>
        public static double SunGeometricMeanLongitude(DateTime aDT, double aTimeZone) => SunGeometricMeanLongitude(JulianCentury(aDT, aTimeZone));

        /// <summary>
        /// Returns the geometric mean longitude of the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the geometric mean longitude of the sun</returns>
        public static double SunGeometricMeanLongitude(double JC) => ((280.46646 + (JC * (36000.76983 + JC * 0.0003032))) % 360);

        /// <summary>
        /// Returns the geometric mean anomaly of the sun
        /// </summary>
        /// <param name="aDT">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the geometric mean anomaly of the sun</returns>
        public static double SunGeometricMeanAnomaly(DateTime aDT, double aTimeZone) => SunGeometricMeanAnomaly(JulianCentury(aDT, aTimeZone));

        /// <summary>
        /// Returns the geometric mean anomaly of the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the geometric mean anomaly of the sun</returns>
        public static double SunGeometricMeanAnomaly(double JC) => 357.52911 + JC * (35999.05029 - (0.0001537 * JC));

        /// <summary>
        /// Returns the eccentricity of earth orbit
        /// </summary>
        /// <param name="aDT">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the eccentricity of earth orbit</returns>
        public static double EccentricityEarthOrbit(DateTime aDT, double aTimeZone) => EccentricityEarthOrbit(JulianCentury(aDT, aTimeZone));

        /// <summary>
        /// Returns the eccentricity of earth orbit
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the eccentricity of earth orbit</returns>
        public static double EccentricityEarthOrbit(double JC) => 0.016708634 - (JC * (0.000042037 + 0.0000001267 * JC));

        /// <summary>
        /// Returns the equation of center for the sun
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the equation of center for the sun</returns>
        public static double SunEquationOfCenter(DateTime aDateTime, double aTimeZone) => SunEquationOfCenter(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the equation of center for the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the equation of center for the sun</returns>
        public static double SunEquationOfCenter(double JC)
        {
            // The mean anomaly is never reduced to [0, 360). That is harmless here because it is
            // only used inside sine terms, and the result is in degrees.
            double mrad = Radians(SunGeometricMeanAnomaly(JC));
            double sinm = Math.Sin(mrad);
            double sin2m = Math.Sin(2 * mrad);
            double sin3m = Math.Sin(3 * mrad);
            // The equation of center is a small correction in degrees, under about 2, and it is
            // added to both the mean longitude and the mean anomaly.
            return sinm * (1.914602 - JC * (0.004817 + 0.000014 * JC)) + sin2m * (0.019993 - 0.000101 * JC) + sin3m * 0.000289;
        }

        /// <summary>
        /// Returns the true longitude of the sun
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the true longitude of the sun</returns>
        public static double SunTrueLongitude(DateTime aDateTime, double aTimeZone) => SunTrueLongitude(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the true longitude of the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the true longitude of the sun</returns>
        public static double SunTrueLongitude(double JC) => SunGeometricMeanLongitude(JC) + SunEquationOfCenter(JC);

        /// <summary>
        /// Returns the true anomaly of the sun
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the true anomaly of the sun</returns>
        public static double SunTrueAnomaly(DateTime aDateTime, double aTimeZone) => SunTrueAnomaly(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the true anomaly of the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the true anomaly of the sun</returns>
        public static double SunTrueAnomaly(double JC) => SunGeometricMeanAnomaly(JC) + SunEquationOfCenter(JC);

        /// <summary>
        /// Returns the radial vector of the sun
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the radial vector of the sun</returns>
        public static double SunRadialVector(DateTime aDateTime, double aTimeZone) => SunRadialVector(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the radial vector of the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the radial vector of the sun</returns>
        public static double SunRadialVector(double JC)
        {
            // The true anomaly is not wrapped either; only its cosine is used.
            double v = Radians(SunTrueAnomaly(JC));
            double e = EccentricityEarthOrbit(JC);
            // The angle v is in radians. Since e is about 0.0167, the denominator stays near 1. At
            // JC = 0 the distance ranges from about 0.9833 to 1.0167.
            return (1.000001018 * (1 - e * e)) / (1 + e * Math.Cos(v));
        }

        /// <summary>
        /// Returns the apparent longitude of the sun (including corrections)
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the apparent longitude of the sun (including corrections)</returns>
        public static double SunApparentLongitude(DateTime aDateTime, double aTimeZone) => SunApparentLongitude(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the apparent longitude of the sun (including corrections)
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the apparent longitude of the sun (including corrections)</returns>
        public static double SunApparentLongitude(double JC)
        {
            // f must be the same angle that ObliqueCorrected uses as omega. The two corrections
            // are meant to use one shared value of it.
            double f = Radians(125.04 - 1934.136 * JC);
            return SunTrueLongitude(JC) - 0.00569 - 0.00478 * Math.Sin(f);
        }

        /// <summary>
        /// Returns the mean obliquity of the ecliptic
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the mean obliquity of the ecliptic</returns>
        public static double MeanObliqueEcliptic(DateTime aDateTime, double aTimeZone) => MeanObliqueEcliptic(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the mean obliquity of the ecliptic
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the mean obliquity of the ecliptic</returns>
        public static double MeanObliqueEcliptic(double JC) => 23 + (26 + ((21.448 - JC * (46.815 + JC * (0.00059 - JC * 0.001813)))) / 60) / 60;

        /// <summary>
        /// Returns the corrected obliquity of the ecliptic
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the corrected obliquity of the ecliptic</returns>
        public static double ObliqueCorrected(DateTime aDateTime, double aTimeZone) => ObliqueCorrected(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the corrected obliquity of the ecliptic
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the corrected obliquity of the ecliptic</returns>
        public static double ObliqueCorrected(double JC)
        {
            // At JC = 0 the mean obliquity is 23 + (26 + 21.448 / 60) / 60, about 23.4393 degrees.
            double e0 = MeanObliqueEcliptic(JC);
            // This is the same angle as f in SunApparentLongitude, so change both together.
            double omega = Radians(125.04 - 1934.136 * JC);
            return e0 + 0.00256 * Math.Cos(omega);
        }

        /// <summary>
        /// Returns the right ascension of the sun
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the right ascension of the sun</returns>
        public static double SunRightAscension(DateTime aDateTime, double aTimeZone) => SunRightAscension(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the right ascension of the sun
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the right ascension of the sun</returns>
        public static double SunRightAscension(double JC)
        {
            double radiansApparentSunLongitude = Radians(SunApparentLongitude(JC));
            // Math.Atan2 keeps the correct quadrant, and the result is in degrees within (-180,
            // 180], not hours and not wrapped to [0, 360).
            return Degrees(Math.Atan2(Math.Cos(Radians(ObliqueCorrected(JC))) * Math.Sin(radiansApparentSunLongitude),
			    Math.Cos(radiansApparentSunLongitude)));
        }

        /// <summary>
        /// Returns the declination of the sun. Equation of time rather than more accurate Newton-Raphson formula.
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the declination of the sun</returns>
        public static double SunDeclination(DateTime aDateTime, double aTimeZone) => SunDeclination(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the declination of the sun. Equation of time rather than more accurate Newton-Raphson formula.
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the declination of the sun</returns>
        public static double SunDeclination(double JC)
        {
            double RadiansObliqueCorrected = Radians(ObliqueCorrected(JC));
            double radiansApparentSunLongitude = Radians(SunApparentLongitude(JC));
            // Math.Asin limits the declination to [-90, 90] degrees.
            return Degrees(Math.Asin(Math.Sin(RadiansObliqueCorrected) * Math.Sin(radiansApparentSunLongitude)));
        }

        /// <summary>
        /// Returns the 'Y' value
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the 'Y' value</returns>
        public static double Y(DateTime aDateTime, double aTimeZone) => Y(JulianCentury(aDateTime, aTimeZone));

        /// <summary>
        /// Returns the 'Y' value
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the 'Y' value</returns>
        public static double Y(double JC)
        {
            // With an obliquity of about 23.44 degrees, tan(11.72 degrees) is about 0.2075, so y
            // is about 0.0430.
            double y = Math.Tan(Radians(ObliqueCorrected(JC)) / 2);
            return y * y;
        }

        /// <summary>
        /// Returns the equation of time
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <returns>Returns the equation of time</returns>
        public static double EquationOfTime(DateTime aDateTime, double aTimeZone)
        {
            return EquationOfTime(JulianCentury(aDateTime, aTimeZone));
        }

        /// <summary>
        /// Returns the equation of time
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <returns>Returns the equation of time</returns>
        public static double EquationOfTime(double JC)
        {
            // epsilon holds the mean longitude in radians, not the obliquity. The obliquity enters
            // this formula only through y.
            double epsilon = Radians(SunGeometricMeanLongitude(JC));
            double m = Radians(SunGeometricMeanAnomaly(JC));
            double y = Y(JC);
            double e = EccentricityEarthOrbit(JC);
            double EquationResult = y * Math.Sin(2 * epsilon) - 2 * e * Math.Sin(m) + 4 * e * y * Math.Sin(m) * Math.Cos(2 * epsilon) - 0.5 * y * y * Math.Sin(4 * epsilon) -
			    1.25 * e * e * Math.Sin(2 * m);
            // EquationResult is an angle in radians. Degrees converts it, and the factor 4 turns
            // degrees into minutes of time, so the result is in minutes.
            return 4 * Degrees(EquationResult);
        }

        /// <summary>
        /// Returns the hour angle of the sunrise
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLatitudeInDegrees">The latitude in degrees</param>
        /// <returns>Returns the hour angle of the sunrise</returns>
        public static double HourAngleSunrise(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees) => HourAngleSunrise(JulianCentury(aDateTime, aTimeZone), aLatitudeInDegrees);

        /// <summary>
        /// Returns the hour angle of the sunrise
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <param name="aLatitudeInDegrees">The latitude in degrees</param>
        /// <returns>Returns the hour angle of the sunrise</returns>
        public static double HourAngleSunrise(double JC, double aLatitudeInDegrees)
        {
            //Extraction of double parameters
            double latitudeInRadians = Radians(aLatitudeInDegrees);

            //Optical zenith. Constantly 90.833 degree. Please, see additional description at the https://gml.noaa.gov/grad/solcalc/solareqns.PDF
            //Moreover, adjustment should taken in the account if the observation point is located at a height. Details are available here https://en.wikipedia.org/wiki/Horizon#Dip_of_the_horizon
            double opticalZenith = Radians(90.833);

            //Declination of the sun
            double sunDeclination = Radians(SunDeclination(JC));

            // Math.Acos returns NaN when its argument leaves [-1, 1], which happens on days when
            // the sun never crosses the 90.833 degree zenith at this latitude. That NaN then flows
            // unchanged into the sunrise, sunset and daylight-duration results. For a normal day
            // the result is in degrees, e.g. 90 when the argument is 0.
            return Degrees(Math.Acos(Math.Cos(opticalZenith) / (Math.Cos(latitudeInRadians) * Math.Cos(sunDeclination)) - Math.Tan(latitudeInRadians) * Math.Tan(sunDeclination)));
        }

        /// <summary>
        /// Returns the solar noon. Corrected to the local timezone
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLongitudeInDegrees">The longitude in degrees</param>
        /// <returns>Returns the solar noon. Corrected to the local timezone</returns>
        public static double SolarNoonLST(DateTime aDateTime, double aTimeZone, double aLongitudeInDegrees) => SolarNoonLST(JulianCentury(aDateTime, aTimeZone), aTimeZone, aLongitudeInDegrees);

        /// <summary>
        /// Returns the solar noon. Corrected to the local timezone
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLongitudeInDegrees">The longitude in degrees</param>
        /// <returns>Returns the solar noon. Corrected to the local timezone</returns>
        public static double SolarNoonLST(double JC, double aTimeZone, double aLongitudeInDegrees)
        {
            //Equation of time
            double eot = EquationOfTime(JC);

            // The result is a fraction of the local day: 720 is noon in minutes, each degree of
            // longitude shifts it by 4 minutes, and each hour of time zone shifts it by 60. With
            // longitude 15 east, time zone +1 and eot 0, this gives (720 - 60 + 60) / 1440 = 0.5,
            // which is 12:00. East longitudes and east time zones are therefore positive.
            return ((720 - (4 * aLongitudeInDegrees) - eot + (aTimeZone * 60)) / 1440);
        }

        /// <summary>
        /// Returns the time of the sunrise
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLatitudeInDegrees">The latitude in degrees</param>
        /// <param name="aLongitudeInDegrees">The longitude in degrees</param>
        /// <returns>Returns the time of the sunrise</returns>
        public static double SunriseTimeLST(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees) => SunriseTimeLST(JulianCentury(aDateTime, aTimeZone), aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees);

        /// <summary>
        /// Returns the time of the sunrise
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLatitudeInDegrees">The latitude in degrees</param>
        /// <param name="aLongitudeInDegrees">The longitude in degrees</param>
        /// <returns>Returns the time of the sunrise</returns>
        public static double SunriseTimeLST(double JC, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
        {
            //Solar noon
            double solarNoon = SolarNoonLST(JC, aTimeZone, aLongitudeInDegrees);

            //Hour angle
            double hourAngle = HourAngleSunrise(JC, aLatitudeInDegrees);

            // The hour angle in degrees times 4 gives minutes, and dividing by 1440 gives a day
            // fraction. For example, 90 degrees is 360 minutes, so a 0.5 noon gives a 0.25 sunrise
            // (06:00). The result is not wrapped, so it can fall below 0 or reach 1 or more.
            return solarNoon - hourAngle * 4 / 1440;
        }

        /// <summary>
        /// Returns the time of the sunset
        /// </summary>
        /// <param name="aDateTime">The current local time as a Date</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLatitudeInDegrees">The latitude in degrees</param>
        /// <param name="aLongitudeInDegrees">The longitude in degrees</param>
        /// <returns>Returns the time of the sunset</returns>
        public static double SunsetTimeLST(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees) => SunsetTimeLST(JulianCentury(aDateTime, aTimeZone), aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees);

        /// <summary>
        /// Returns the time of the sunset
        /// </summary>
        /// <param name="JC">The number of Julian centuries</param>
        /// <param name="aTimeZone">The timezone</param>
        /// <param name="aLatitudeInDegrees">The latitude in degrees</param>
        /// <param name="aLongitudeInDegrees">The longitude in degrees</param>
        /// <returns>Returns the time of the sunset</returns>
        public static double SunsetTimeLST(double JC, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
        {
			//Solar noon. Corrected to the local timezone
			double solarNoon = SolarNoonLST(JC, aTimeZone, aLongitudeInDegrees);

			//Hour angle
			double hourAngle = HourAngleSunrise(JC, aLatitudeInDegrees);

			// This mirrors SunriseTimeLST: it is the same offset added after solar noon and,
			// likewise, not wrapped into [0, 1).
			return solarNoon + hourAngle * 4 / 1440;
		}

		/// <summary>
		/// Returns the sunlight duration in the minutes
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <returns>Returns the sunlight duration in the minutes</returns>
		public static double SunlightDurationMinutes(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees) => SunlightDurationMinutes(JulianCentury(aDateTime, aTimeZone), aLatitudeInDegrees);

		/// <summary>
		/// Returns the sunlight duration in the minutes
		/// </summary>
		/// <param name="JC">The number of Julian centuries</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <returns>Returns the sunlight duration in the minutes</returns>
		public static double SunlightDurationMinutes(double JC, double aLatitudeInDegrees) => HourAngleSunrise(JC, aLatitudeInDegrees) * 8;

		/// <summary>
		/// Returns the true solar time in the minutes
		/// </summary>
		/// <param name="aDT">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the true solar time in the minutes</returns>
		public static double TrueSolarTimeMinutes(DateTime aDT, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
		{
			// Calculating the number of Julian centuries from the passed date and time of day
			double julianCentury = JulianCentury(aDT, aTimeZone);

			// Extraction of the decimal fraction from the passed date and time. Multiplication by 1440 to represent the result in minutes
			double aDateTimeOADate = aDT.ToOADate();
			// Subtracting Math.Floor keeps only the time of day from the OLE date, e.g. 36526.75
			// becomes 0.75, which is 1080 minutes (18:00).
			aDateTimeOADate = aDateTimeOADate - Math.Floor(aDateTimeOADate);
			// 1440 is the number of minutes in a day.
			double timeOfDayInMinutes = aDateTimeOADate * 1440;

			// Result of the equation of time
			double eot = EquationOfTime(julianCentury);

			// Real solar time based on the received parameter
			return (timeOfDayInMinutes + eot + (4 * aLongitudeInDegrees) - (60 * aTimeZone)) % 1440;
		}

		/// <summary>
		/// Returns the hour angle
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the hour angle</returns>
		public static double HourAngle(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
		{
			// Real solar time
			double trueSolarTime = TrueSolarTimeMinutes(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees);

			// if solar time is less than 0 then +180, else -180
			if (trueSolarTime / 4 < 0.0) return trueSolarTime / 4 + 180d;

			// Dividing by 4 turns minutes into degrees, since 1440 minutes span 360 degrees.
			// Non-negative solar time in [0, 1440) maps to [-180, 180), and negative time in
			// (-1440, 0) maps to (-180, 180). So the result is always within ±180 and is 0 at true
			// solar noon, e.g. 720 minutes gives 720 / 4 - 180 = 0.
			return trueSolarTime / 4 - 180d;
		}

		/// <summary>
		/// Returns the solar zenith angle
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the solar zenith angle</returns>
		public static double SolarZenithAngle(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
		{
            // Extracting and converting to radians latitude
            double latitudeInRadians = Radians(aLatitudeInDegrees);

            // The declination of the sun
            double delta = Radians(SunDeclination(JulianCentury(aDateTime, aTimeZone)));

            // Extraction of an hour angle is in radians
            double hAngle = Radians(HourAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees));

			//Solar zenith angle
			double zenith = Math.Acos(Math.Sin(latitudeInRadians) * Math.Sin(delta) + Math.Cos(latitudeInRadians) * Math.Cos(delta) * Math.Cos(hAngle));

			// Math.Acos yields [0, π], so the zenith angle is within [0, 180] degrees, with 90 at
			// the geometric horizon.
			return Degrees(zenith);
		}

		/// <summary>
		/// Returns the solar elevation angle
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the solar elevation angle</returns>
		public static double SolarElevationAngle(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees) => 90 - SolarZenithAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees);

		/// <summary>
		/// Returns the Approximate atmospheric refraction
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the Approximate atmospheric refraction</returns>
		public static double ApproximateAtmosphericRefraction(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees) => ApproximateAtmosphericRefraction(SolarElevationAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees));

		/// <summary>
		/// Returns the Approximate atmospheric refraction
		/// </summary>
		/// <param name="aSolarElevationAngle">The solar elevation angle</param>
		/// <returns>Returns the Approximate atmospheric refraction</returns>
		public static double ApproximateAtmosphericRefraction(double aSolarElevationAngle)
		{
			// Previously calculated solar elevation angle
			double solarElevationAngle = aSolarElevationAngle;

			// First calculation branch
			double tan = Math.Tan(Radians(solarElevationAngle));

			// All three formulas are computed before any is chosen. At zero elevation the tangent
			// is 0, so this value is infinite and the tan-power terms are too large, but doubles
			// give infinity rather than an exception, and the comparisons below discard them. Keep
			// these as plain expressions so they stay eager, and keep the result of every branch
			// in arcseconds.
			double atmosphericRefraction1 = -20.772 / tan;

			// Second calculation branch
			double atmosphericRefraction2 = 1735 + solarElevationAngle * (-518.2 + solarElevationAngle * (103.4 + solarElevationAngle * (-12.79 + solarElevationAngle * 0.711)));

			// Selecting the appropriate calculated value
			double atmosphericRefractionCalculated = solarElevationAngle > -0.575 ? atmosphericRefraction2 : atmosphericRefraction1;

			// Third calculation branch
			double atmosphericRefraction3 = 58.1 / tan - 0.07 / Math.Pow(tan, 3d) + 0.000086 / Math.Pow(tan, 5d);

			// Selecting the appropriate calculated value with the previously selected value
			double atmosphericRefractionCalculated3 = solarElevationAngle > 5d ? atmosphericRefraction3 : atmosphericRefractionCalculated;

			// Returning calculated value with setting a final selected value for a max atmospheric refraction 
			return (solarElevationAngle > 85d ? 0d : atmosphericRefractionCalculated3) / 3600d;
		}

		/// <summary>
		/// Returns the solar elevation angle corrected
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the solar elevation angle corrected</returns>
		public static double SolarElevationAngleCorrected(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
		{
			// This is the geometric elevation, 90 minus the zenith angle, before refraction.
			double solarElevationAngle = SolarElevationAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees);

			// Refraction must be computed from the uncorrected elevation, because its thresholds
			// (-0.575, 5 and 85 degrees) refer to that value. The correction raises the elevation,
			// e.g. by 0.482 degrees at 0 elevation, where the polynomial gives 1735 / 3600.
			return solarElevationAngle + ApproximateAtmosphericRefraction(solarElevationAngle);
		}

		/// <summary>
		/// Returns the solar azimuth angle
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns the solar azimuth angle</returns>
		public static double SolarAzimuthAngle(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees)
		{
			// Convert latitude in radians
			double latitudeRadians = Radians(aLatitudeInDegrees);
			// Latitude and its sine and cosine feed the azimuth cosine below.
			double sinFi = Math.Sin(latitudeRadians);
			// At ±90 degrees latitude, cosFi is 0, so cosAzimuth becomes infinite or NaN and
			// Math.Acos returns NaN.
			double cosFi = Math.Cos(latitudeRadians);

			// Hour angle
			double hourAngle = HourAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees);

			// Solar zenith angle in radians
			double zenithAngle = Radians(SolarZenithAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees));
			// Both the sine and cosine of the zenith angle are needed for the azimuth formula. A
			// zero sine, meaning the sun is exactly overhead, makes the divisor zero.
			double sinZ = Math.Sin(zenithAngle);
			// The cosine is taken from the same zenith angle, in radians.
			double cosZ = Math.Cos(zenithAngle);

			// Solar declination in radians
			double sinDelta = Math.Sin(Radians(SunDeclination(aDateTime, aTimeZone)));

			// Calculation of the cosine for equal two terms making it simpler to use below
			double cosAzimuth = (sinFi * cosZ - sinDelta) / (cosFi * sinZ);

			// Calculation of the azimuth angle in the first and second quarter. But this angle is not yet corrected if 3 or 4 quarter
			double azimuth1 = (Degrees(Math.Acos(cosAzimuth)) + 180) % 360;

			// Calculation of the azimuth angle for the third or fourth quarter. It is required to exclude the first two quarters (all positive for North/South direction since geographical north reference)
			double azimuth2 = (540 - Degrees(Math.Acos(cosAzimuth))) % 360;

			// Selecting a positive azimuth angle for the first or second quarter if an hour angle greater than 0. Else the third or fourth quarter.
			return hourAngle > 0d ? azimuth1 : azimuth2;
		}

		/// <summary>
		/// Check if it is daylight
		/// </summary>
		/// <param name="aDateTime">The current local time as a Date</param>
		/// <param name="aTimeZone">The timezone</param>
		/// <param name="aLatitudeInDegrees">The latitude in degrees</param>
		/// <param name="aLongitudeInDegrees">The longitude in degrees</param>
		/// <returns>Returns true if it is daylight</returns>
		public static bool IsDaylight(DateTime aDateTime, double aTimeZone, double aLatitudeInDegrees, double aLongitudeInDegrees) => SolarZenithAngle(aDateTime, aTimeZone, aLatitudeInDegrees, aLongitudeInDegrees) < 90.833;		// Optical zenith
	}
}
