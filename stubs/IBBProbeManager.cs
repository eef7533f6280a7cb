// Stand-in for the IBB probe manager app (package com.fc.ibb.ibbservice), which talks to the IBB probe and the
// Command Alkon IOBox: it takes the intents the service starts it with, and answers a DRS status request
// (GetRotoInfo) through the request's ResultReceiver with the IOBox's status, computed from what the host fed it:
// the drum's speed and direction, the PTO input, a diagnostic code, and whether the IOBox answers at all.
using System;
using System.Globalization;
using System.Xml;
using Android.Content;
using Android.OS;

namespace Com.Fc.Ibb
{
    public static class IBBProbeManager
    {
        public const string PackageName = "com.fc.ibb.ibbservice";
        private const string SendDataAction = PackageName + ".SENDDATA";
        private const int ResultOk = -1;
        private const int IOBoxNotResponding = 12;
        private const int Interval = 1000;

        private static readonly object statusLock = new object();
        private static double rpm;
        private static bool pto;
        private static int diagnosticCode;
        private static bool connected;
        private static double turnsPositive;
        private static double turnsNegative;
        private static long turnedTicks;
        private static int answerId;

        // Host: installs the app, with an IOBox that answers, its drum stopped and its PTO input off.
        public static void Install()
        {
            lock (statusLock)
            {
                rpm = 0;
                pto = false;
                diagnosticCode = 0;
                connected = true;
                turnsPositive = 0;
                turnsNegative = 0;
                turnedTicks = System.Environment.TickCount64;
                answerId = 0;
            }
            lock (Context.InstalledServices)
                Context.InstalledServices[PackageName] = OnStartCommand;
        }

        // Host: what the IOBox reads from now on; null leaves a value as it is. The drum's speed is in turns a
        // minute, positive clockwise (charging), negative counter clockwise (discharging).
        public static void Feed(double? aRpm, bool? aPto, int? aDiagnosticCode, bool? aConnected)
        {
            lock (statusLock)
            {
                Turn();
                rpm = aRpm ?? rpm;
                pto = aPto ?? pto;
                diagnosticCode = aDiagnosticCode ?? diagnosticCode;
                connected = aConnected ?? connected;
            }
        }

        // The turns since the last count, at the speed since then.
        private static void Turn()
        {
            long now = System.Environment.TickCount64;
            double turns = rpm * (now - turnedTicks) / 60000.0;
            if (turns > 0)
                turnsPositive += turns;
            else
                turnsNegative -= turns;
            turnedTicks = now;
        }

        private static void OnStartCommand(Intent intent)
        {
            if (intent.Action != SendDataAction || !(intent.GetParcelableExtra("receiver") is ResultReceiver receiver))
                return;
            XmlDocument request = new XmlDocument();
            try
            {
                request.LoadXml(intent.GetStringExtra("data") ?? "");
            }
            catch (XmlException)
            {
                return;
            }
            if (request.SelectSingleNode("/Packet/DsMain/Request/Command")?.InnerText != "GetRotoInfo")
                return;
            Bundle result = new Bundle();
            result.PutString("data", "<Packet><DsMain><Answer><Command>GetRotoInfo</Command>" + Status() + "</Answer></DsMain></Packet>");
            receiver.Send(ResultOk, result);
        }

        private static string Status()
        {
            lock (statusLock)
            {
                if (!connected)
                    return Tag("Value", "Nack") + Tag("DiagCode", (IOBoxNotResponding << 8) << 16);
                Turn();
                return Tag("Speed", Math.Abs(rpm)) + Tag("Direction", rpm > 0 ? 1 : rpm < 0 ? 0 : -1)
                    + Tag("TurnTotal", turnsPositive + turnsNegative) + Tag("TurnPos", turnsPositive) + Tag("TurnNeg", turnsNegative)
                    + Tag("Interval", Interval) + Tag("DiagCode", diagnosticCode << 16) + Tag("PtoSensorState", pto ? 1 : 0)
                    + Tag("AnswerId", ++answerId);
            }
        }

        private static string Tag(string name, IConvertible value)
        {
            return "<" + name + ">" + value.ToString(CultureInfo.InvariantCulture) + "</" + name + ">";
        }
    }
}
