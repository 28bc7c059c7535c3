/*
 * Talks Modbus to the drives over one transport at a time: each Connect first calls Disconnect,
 * and Transact sends by TCP when a socket is open, else by serial. The public read and write
 * methods build a request PDU with a function code and big-endian address and counts, and pass it
 * to Transact. Transact checks the reply, retries transport failures and counts those retries for
 * StartRetryRecord and RetryRport. The slave byte is set only by the serial Connect, and the TCP
 * frames reuse it, starting at 1. When DebuggerEnabled is set, frames are traced to the monitor
 * box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;

namespace StarterView
{
    /// <summary>
    /// Modbus client over TCP or RTU (serial), for the holding registers of the drives.
    /// Register numbers go on the wire as given. A failed read or write throws an IOException.
    /// </summary>
    public class modbus
    {
        /// <summary>An exception reply from the device: it answered, so it is not retried.</summary>
        class DeviceException : IOException
        {
            /// <summary>
            /// Masking with 0x7f clears the exception bit, so reply function 0x83 is reported as
            /// function 3.
            /// </summary>
            public DeviceException(byte function, byte code) : base($"Modbus exception {code} on function {function & 0x7f}") { }
        }

        /// <summary>
        /// Two retries mean up to three attempts per transaction: attempts 0 and 1 may retry, and
        /// attempt 2 throws.
        /// </summary>
        private const int RETRIES = 2;
        /// <summary>
        /// This is the Modbus limit for one function-3 read, so GetHoldingRegisterByteList splits
        /// longer reads into several requests.
        /// </summary>
        private const int MAX_READ_REGISTERS = 125;

        private readonly RichTextBox monitor;
        private TcpClient tcp;
        private NetworkStream stream;
        private SerialPort serial;
        private byte slave = 1;
        /// <summary>
        /// Incremented before each TCP frame and wraps from 65535 back to 0.
        /// </summary>
        private ushort transaction;
        private int retries;

        public modbus(RichTextBox monitor)
        {
            this.monitor = monitor;
        }

        public bool DebuggerEnabled { get; set; }

        public bool ListAllPorts { get; set; }

        /// <summary>
        /// Applied as the read timeout at the start of each transaction; the serial Connect
        /// overwrites it.
        /// </summary>
        public short TimeOutms { get; set; } = 1000;

        public bool PortConnected
        {
            get { return (tcp != null && tcp.Connected) || (serial != null && serial.IsOpen); }
        }

        public void Connect(string ip, string port)
        {
            Disconnect();
            tcp = new TcpClient();
            tcp.Connect(ip, int.Parse(port));
            stream = tcp.GetStream();
        }

        public void Connect(string port, int slave, int baud, Parity parity, int dataBits, StopBits stopBits, short timeoutMs)
        {
            Disconnect();
            // The cast keeps only the low byte, so 257 becomes 1.
            this.slave = (byte)slave;
            TimeOutms = timeoutMs;
            serial = new SerialPort(port, baud, parity, dataBits, stopBits);
            serial.Open();
        }

        public void Disconnect()
        {
            stream?.Dispose();
            tcp?.Close();
            serial?.Close();
            stream = null;
            tcp = null;
            serial = null;
        }

        /// <summary>Serial port names: all of them with ListAllPorts, else only the FTDI cables.</summary>
        public List<string> Ports()
        {
            try
            {
                // Any failure while listing ports or reading the registry yields an empty list.
                return SerialPort.GetPortNames().Where(p => ListAllPorts || IsFtdi(p)).OrderBy(p => p).ToList();
            }
            catch
            {
                return new List<string>();
            }
        }

        private static bool IsFtdi(string port)
        {
            // Linux lists the ports of the FTDI driver in sysfs; Windows lists them under the FTDIBUS enumerator.
            if (Directory.Exists("/sys/bus/usb-serial/drivers/ftdi_sio/" + Path.GetFileName(port)))
                return true;
            using (RegistryKey ftdi = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum\FTDIBUS"))
            {
                if (ftdi == null) return false;
                foreach (string device in ftdi.GetSubKeyNames())
                    foreach (string instance in ftdi.OpenSubKey(device).GetSubKeyNames())
                        if ((string)ftdi.OpenSubKey(device + "\\" + instance + "\\Device Parameters")?.GetValue("PortName") == port)
                            return true;
            }
            return false;
        }

        public void StartRetryRecord()
        {
            retries = 0;
        }

        public string RetryRport()
        {
            return " retries = " + retries;
        }

        public bool IsAlive()
        {
            try
            {
                // Reads one holding register at address 0 (function 3, start 0, count 1).
                Transact(new byte[] { 3, 0, 0, 0, 1 });
                return true;
            }
            catch (DeviceException)
            {
                // An exception reply still shows that a device answered.
                return true;
            }
            catch
            {
                return false;
            }
        }

        public short GetHoldingRegisterS16(int reg)
        {
            return GetHoldingRegisterWordList(reg, 1)[0];
        }

        public int GetHoldingRegisterS32(int reg)
        {
            List<short> words = GetHoldingRegisterWordList(reg, 2);
            // The first register is the high word. Words 0x0001 and 0xFFFF give 0x0001FFFF =
            // 131071; the ushort cast stops the low word from sign-extending.
            return (words[0] << 16) | (ushort)words[1];
        }

        /// <summary>Exactly byteCount bytes from reg on, high byte of each register first.</summary>
        public List<byte> GetHoldingRegisterByteList(int reg, int byteCount)
        {
            List<byte> bytes = new List<byte>();
            // Odd byte counts round up to whole registers (5 bytes → 3 registers), and the final
            // Take drops the extra byte. 300 registers go as requests of 125, 125 and 50.
            int count = (byteCount + 1) / 2;
            for (int done = 0; done < count; done += MAX_READ_REGISTERS)
            {
                int n = Math.Min(MAX_READ_REGISTERS, count - done);
                int start = reg + done;
                byte[] reply = Transact(new byte[] { 3, (byte)(start >> 8), (byte)start, (byte)(n >> 8), (byte)n });
                // A reply PDU is function, byte count, then data, so the byte count must equal 2n.
                if (reply.Length < 2 + 2 * n || reply[1] != 2 * n)
                    throw new IOException("Modbus reply too short");
                bytes.AddRange(reply.Skip(2).Take(2 * n));
            }
            return bytes.Take(byteCount).ToList();
        }

        public List<short> GetHoldingRegisterWordList(int reg, int count)
        {
            List<byte> bytes = GetHoldingRegisterByteList(reg, count * 2);
            // Each big-endian byte pair becomes one signed register value.
            return Enumerable.Range(0, count).Select(i => (short)((bytes[2 * i] << 8) | bytes[2 * i + 1])).ToList();
        }

        public void SetHoldingRegisterS16(int reg, short value)
        {
            Transact(new byte[] { 6, (byte)(reg >> 8), (byte)reg, (byte)(value >> 8), (byte)value });
        }

        public void SetHoldingRegistersArr16(int reg, List<short> values)
        {
            // Function 16 header: start address, register count, then the data byte count in a
            // single byte.
            List<byte> pdu = new List<byte> { 16, (byte)(reg >> 8), (byte)reg, (byte)(values.Count >> 8), (byte)values.Count, (byte)(values.Count * 2) };
            foreach (short v in values)
            {
                pdu.Add((byte)(v >> 8));
                pdu.Add((byte)v);
            }
            Transact(pdu.ToArray());
        }

        /// <summary>Sends one request PDU and returns the reply PDU, retrying a failed transaction.</summary>
        private byte[] Transact(byte[] pdu)
        {
            // Not retried: there is nothing to send on.
            if (!PortConnected) throw new IOException("Modbus port not connected");
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    byte[] reply = tcp != null ? TransactTcp(pdu) : TransactRtu(pdu);
                    // A set high bit marks an exception reply, and the code is in the next byte (0
                    // if absent). It escapes both catch filters below, so it is never retried.
                    if ((reply[0] & 0x80) != 0) throw new DeviceException(reply[0], reply.Length > 1 ? reply[1] : (byte)0);
                    if (reply[0] != pdu[0]) throw new IOException("Modbus reply to another function");
                    return reply;
                }
                catch (Exception ex) when (!(ex is DeviceException) && (ex is IOException || ex is TimeoutException || ex is SocketException) && attempt < RETRIES)
                {
                    // Only transport errors reach here, while attempts remain. The serial input is
                    // emptied so bytes left from the failed reply cannot start the next read.
                    retries++;
                    serial?.DiscardInBuffer();
                }
                catch (Exception ex) when (ex is TimeoutException || ex is SocketException)
                {
                    // On the last attempt, timeouts and socket errors are wrapped, so callers see
                    // an IOException. Other IOExceptions pass through unchanged.
                    throw new IOException("Modbus timeout", ex);
                }
            }
        }

        private byte[] TransactTcp(byte[] pdu)
        {
            // MBAP header: transaction id, protocol 0, then the length, which counts the unit byte
            // plus the PDU. A 5-byte read PDU gives length 6.
            ushort id = ++transaction;
            byte[] frame = new byte[] { (byte)(id >> 8), (byte)id, 0, 0, (byte)((pdu.Length + 1) >> 8), (byte)(pdu.Length + 1), slave }.Concat(pdu).ToArray();
            Trace("TX", frame);
            stream.ReadTimeout = TimeOutms;
            stream.Write(frame, 0, frame.Length);
            while (true)
            {
                // Replies whose transaction id differs, such as late answers to earlier timed-out
                // requests, are read and skipped.
                byte[] header = ReadExact(stream.Read, 7);
                int length = (header[4] << 8) | header[5];
                // The length includes the unit byte, so below 2 there is no function byte.
                if (length < 2) throw new IOException("Modbus frame length " + length);
                // The unit byte is already in the 7-byte header, so one byte fewer is read here.
                byte[] reply = ReadExact(stream.Read, length - 1);
                Trace("RX", header.Concat(reply).ToArray());
                if (((header[0] << 8) | header[1]) == id) return reply;
            }
        }

        private byte[] TransactRtu(byte[] pdu)
        {
            // The CRC covers the slave byte and the PDU and is appended low byte first.
            byte[] body = new byte[] { slave }.Concat(pdu).ToArray();
            ushort crc = Crc(body, body.Length);
            byte[] frame = body.Concat(new byte[] { (byte)crc, (byte)(crc >> 8) }).ToArray();
            Trace("TX", frame);
            serial.ReadTimeout = TimeOutms;
            // Stale input is dropped before sending so it cannot be read as part of the reply.
            serial.DiscardInBuffer();
            serial.Write(frame, 0, frame.Length);
            byte[] head = ReadExact(serial.Read, 3);
            // The reply length comes from its first three bytes. An exception reply is 5 bytes,
            // leaving 2 (the CRC). A function-3 reply carries its byte count in the third byte: 4
            // data bytes leave 6 more, 9 in all. Other replies, the echoes of functions 6 and 16,
            // are 8 bytes, leaving 5.
            int rest = (head[1] & 0x80) != 0 ? 2 : head[1] == 3 ? head[2] + 2 : 5;
            byte[] reply = head.Concat(ReadExact(serial.Read, rest)).ToArray();
            Trace("RX", reply);
            crc = Crc(reply, reply.Length - 2);
            if (reply[reply.Length - 2] != (byte)crc || reply[reply.Length - 1] != (byte)(crc >> 8))
                throw new IOException("Modbus CRC error");
            // Dropping the slave byte and CRC returns the same PDU shape as the TCP path.
            return reply.Skip(1).Take(reply.Length - 3).ToArray();
        }

        private static byte[] ReadExact(Func<byte[], int, int, int> read, int count)
        {
            byte[] buffer = new byte[count];
            for (int got = 0; got < count;)
            {
                // Matches Stream.Read and SerialPort.Read; a timeout throws from the read itself,
                // while a return of 0 means the other end closed.
                int n = read(buffer, got, count - got);
                if (n <= 0) throw new IOException("Modbus connection closed");
                got += n;
            }
            return buffer;
        }

        /// <summary>CRC-16 of Modbus RTU (polynomial 0xA001, start 0xFFFF), low byte sent first.</summary>
        private static ushort Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        private void Trace(string direction, byte[] frame)
        {
            if (!DebuggerEnabled || monitor == null) return;
            string line = direction + ": " + BitConverter.ToString(frame).Replace('-', ' ') + "\n";
            // BeginInvoke posts the append to the UI thread without waiting when this is called
            // from another thread.
            if (monitor.InvokeRequired) monitor.BeginInvoke((Action)(() => monitor.AppendText(line)));
            else monitor.AppendText(line);
        }
    }
}
