/*
 * Serves Modbus TCP to one client on a loopback port chosen by the system. A background thread
 * accepts a single connection, reads each request frame and counts it, then, unless Silent is set,
 * answers it from Registers through Answer. Tests fill Registers before connecting and read it
 * afterwards; Answer locks it while serving a request. Any read or write failure, including the
 * client closing, ends the thread quietly.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A small Modbus TCP server on 127.0.0.1 for the tests: holding registers in a dictionary,
    /// functions 3, 6 and 16; an unknown register gives exception 2; Silent stops all replies.
    /// </summary>
    sealed class ModbusResponder : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back once the listener has
        /// started.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Dictionary<int, ushort> Registers = new Dictionary<int, ushort>();
        public volatile bool Silent;
        /// <summary>
        /// Incremented for every frame received, also while Silent, so a test can count tries and
        /// retries.
        /// </summary>
        public int Requests;

        public ModbusResponder()
        {
            listener.Start();
            // A background thread, so a thread blocked in accept or read does not keep the test
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Port => ((IPEndPoint)listener.LocalEndpoint).Port.ToString();

        void Serve()
        {
            try
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream s = client.GetStream())
                {
                    while (true)
                    {
                        // The 7-byte header is transaction id (2), protocol id (2), length (2) and
                        // unit id (1); the length counts the unit id plus the PDU, hence the minus
                        // one: length 6 gives a 5-byte read PDU.
                        byte[] head = Read(s, 7);
                        byte[] pdu = Read(s, ((head[4] << 8) | head[5]) - 1);
                        Interlocked.Increment(ref Requests);
                        // A silent server still consumes the request, so the client sees only a
                        // timeout.
                        if (Silent) continue;
                        byte[] reply = Answer(pdu);
                        byte[] frame = new byte[7 + reply.Length];
                        // Transaction and protocol ids are copied back so the client can match the
                        // reply, the length is the reply PDU plus the unit id, and the unit id is
                        // echoed from the request.
                        Array.Copy(head, frame, 4);
                        frame[4] = (byte)((reply.Length + 1) >> 8);
                        frame[5] = (byte)(reply.Length + 1);
                        frame[6] = head[6];
                        Array.Copy(reply, 0, frame, 7, reply.Length);
                        s.Write(frame, 0, frame.Length);
                    }
                }
            }
            catch (Exception) { }
        }

        byte[] Answer(byte[] pdu)
        {
            // For function 6 the second word is the value to write, not a count.
            int fc = pdu[0], start = (pdu[1] << 8) | pdu[2], n = (pdu[3] << 8) | pdu[4];
            lock (Registers)
            {
                // Every addressed register must exist, and this is checked before the function
                // code, so even an unknown function on missing registers gets exception 2; reading
                // 354 with nothing loaded replies 0x83, 2.
                int count = fc == 6 ? 1 : n;
                for (int r = start; r < start + count; r++)
                    if (!Registers.ContainsKey(r))
                        return new byte[] { (byte)(fc | 0x80), 2 };
                switch (fc)
                {
                    case 3:
                        // A byte count, then big-endian values: register 1 holding 7 gives 03 02
                        // 00 07.
                        byte[] reply = new byte[2 + 2 * n];
                        reply[0] = 3;
                        reply[1] = (byte)(2 * n);
                        for (int i = 0; i < n; i++)
                        {
                            reply[2 + 2 * i] = (byte)(Registers[start + i] >> 8);
                            reply[3 + 2 * i] = (byte)Registers[start + i];
                        }
                        return reply;
                    case 6:
                        Registers[start] = (ushort)n;
                        // A single-register write is answered by echoing the request PDU.
                        return pdu;
                    case 16:
                        for (int i = 0; i < n; i++)
                            Registers[start + i] = (ushort)((pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]);
                        return new byte[] { 16, pdu[1], pdu[2], pdu[3], pdu[4] };
                    default:
                        return new byte[] { (byte)(fc | 0x80), 1 };
                }
            }
        }

        static byte[] Read(NetworkStream s, int count)
        {
            byte[] b = new byte[count];
            // Loops because a stream read can return fewer bytes than asked; zero bytes means the
            // peer closed, and the thrown exception ends Serve.
            for (int got = 0; got < count;)
            {
                int n = s.Read(b, got, count - got);
                if (n <= 0) throw new System.IO.IOException("closed");
                got += n;
            }
            return b;
        }

        public void Dispose()
        {
            // Stopping the listener makes a pending accept fail, and Serve swallows that failure.
            listener.Stop();
        }
    }
}
