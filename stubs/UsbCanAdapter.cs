// Stand-in for the CAN adapter: the USB device on the vehicle's buses (CAN, for J1939, and J1708) that the service
// reads through its USB serial driver. The host puts frames on the buses; the adapter passes each on while a
// connection to it is open.
// Messages go both ways as a length byte (how many bytes follow), a type byte and the content:
//   0 adapter: the CAN bus mode and baud rate code; from the service it sets them, from the adapter it tells
//     the ones it runs at (after each setting). Baud rate codes: 1 125, 2 250, 3 500, 4 1000 kbit/s, 0 the
//     adapter's default, 250.
//   1 J1939: a CAN frame: the 29-bit identifier shifted left by 3 in 4 bytes, high byte first; a destination
//     byte; the data.
//   2 J1708: a J1708 message without its checksum: the MID, then the parameters.
//   3 bad: a CAN frame that could not be received, as the bus runs at another baud rate (from the adapter only).
// Frames from the service are sent on the bus, where nothing else listens.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Hardware.Usb
{
    public class UsbCanAdapter
    {
        private const byte Adapter = 0;
        private const byte J1939 = 1;
        private const byte J1708 = 2;
        private const byte Bad = 3;
        private static readonly int[] BaudRates = { 250, 125, 250, 500, 1000 };

        private readonly object gate = new object();
        private readonly Queue<byte> toService = new Queue<byte>();
        private readonly HashSet<UsbDeviceConnection> connections = new HashSet<UsbDeviceConnection>();
        private byte mode;
        private byte baudRateCode;

        // Host knob: the baud rate the CAN bus runs at, in kbit/s.
        public int BusBaudRate { get; set; } = 250;

        // Stub-only, the bus's side: a CAN frame in the layout of message type 1.
        public void PostCan(byte[] frame)
        {
            lock (gate)
            {
                if (BaudRates[baudRateCode] == BusBaudRate)
                    Enqueue(J1939, frame);
                else
                    Enqueue(Bad, Array.Empty<byte>());
            }
        }

        // Stub-only, the bus's side: a J1708 message in the layout of message type 2.
        public void PostJ1708(byte[] message)
        {
            lock (gate)
            {
                Enqueue(J1708, message);
            }
        }

        private void Enqueue(byte type, byte[] content)
        {
            if (connections.Count == 0)
                return;
            toService.Enqueue((byte)(content.Length + 1));
            toService.Enqueue(type);
            foreach (byte value in content)
                toService.Enqueue(value);
            Monitor.PulseAll(gate);
        }

        internal void Open(UsbDeviceConnection connection)
        {
            lock (gate)
            {
                toService.Clear();
                connections.Add(connection);
            }
        }

        internal void Close(UsbDeviceConnection connection)
        {
            lock (gate)
            {
                connections.Remove(connection);
                Monitor.PulseAll(gate);
            }
        }

        internal int Read(UsbDeviceConnection connection, byte[] buffer, int length, int timeout)
        {
            lock (gate)
            {
                DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeout);
                while (connections.Contains(connection) && toService.Count == 0)
                {
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(gate, left))
                        return -1;
                }
                if (!connections.Contains(connection))
                    return -1;
                int count = 0;
                while (count < length && toService.Count > 0)
                    buffer[count++] = toService.Dequeue();
                return count;
            }
        }

        // Takes the service's messages; an adapter message sets the mode and baud rate, and is answered.
        internal int Write(UsbDeviceConnection connection, byte[] buffer, int length)
        {
            lock (gate)
            {
                if (!connections.Contains(connection))
                    return -1;
                for (int position = 0; position + 1 < length; position += buffer[position] + 1)
                {
                    if (buffer[position + 1] == Adapter && buffer[position] >= 3 && position + 3 < length && buffer[position + 3] < BaudRates.Length)
                    {
                        mode = buffer[position + 2];
                        baudRateCode = buffer[position + 3];
                        Enqueue(Adapter, new[] { mode, baudRateCode == 0 ? (byte)2 : baudRateCode });
                    }
                }
                return length;
            }
        }
    }
}
