/*
 * Checks the modbus client against ModbusResponder. It covers register reads and writes with their
 * word and byte layouts, exception replies that fail without retries, and a silent server that
 * times out after retries and shows its traffic in the monitor box. It also checks port listing
 * without a connection. Connect sets a 300 ms timeout so the silent case ends quickly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StarterView;
using Xunit;

namespace Tests
{
    public class ModbusTests
    {
        static modbus Connect(ModbusResponder server, RichTextBox monitor = null)
        {
            modbus mb = new modbus(monitor) { TimeOutms = 300 };
            mb.Connect("127.0.0.1", server.Port);
            Assert.True(mb.PortConnected);
            return mb;
        }

        [Fact]
        public void ReadsAndWritesHoldingRegisters()
        {
            using (ModbusResponder server = new ModbusResponder())
            {
                // Only registers 100 to 109 exist; any other address gets exception 2 from the
                // server.
                for (int r = 100; r < 110; r++) server.Registers[r] = 0;
                modbus mb = Connect(server);
                mb.SetHoldingRegisterS16(100, -2);
                mb.SetHoldingRegistersArr16(101, new List<short> { 0x0001, 0x2345, 0x4142, 0x4300 });
                // -2 is stored as its 16-bit two's complement, 0xfffe.
                Assert.Equal(0xfffe, server.Registers[100]);
                Assert.Equal(-2, mb.GetHoldingRegisterS16(100));
                // Two registers are read as 32 bits with the high word first: 0x0001 then 0x2345
                // give 0x00012345.
                Assert.Equal(0x00012345, mb.GetHoldingRegisterS32(101));
                // Bytes come high byte first: registers 103 and 104 hold 41 42 43 00, and the
                // first three are asked for.
                Assert.Equal(new byte[] { 0x41, 0x42, 0x43 }, mb.GetHoldingRegisterByteList(103, 3));
                Assert.Equal(new short[] { 0x2345, 0x4142 }, mb.GetHoldingRegisterWordList(102, 2));
                mb.Disconnect();
                Assert.False(mb.PortConnected);
            }
        }

        [Fact]
        public void ExceptionReplyThrowsButDeviceIsAlive()
        {
            using (ModbusResponder server = new ModbusResponder())
            {
                modbus mb = Connect(server);
                mb.StartRetryRecord();
                // With no registers set, both calls get exception 2; two requests in all shows
                // neither was retried, and the device still counts as alive after an exception
                // reply.
                Assert.ThrowsAny<IOException>(() => mb.GetHoldingRegisterS16(354));
                Assert.ThrowsAny<IOException>(() => mb.SetHoldingRegisterS16(157, 1));
                Assert.Equal(2, server.Requests);
                Assert.EndsWith("retries = 0", mb.RetryRport());
                Assert.True(mb.IsAlive());
            }
        }

        [Fact]
        public void SilentDeviceTimesOutAfterRetries()
        {
            using (ModbusResponder server = new ModbusResponder())
            {
                server.Registers[1] = 7;
                RichTextBox monitor = new RichTextBox();
                modbus mb = Connect(server, monitor);
                mb.DebuggerEnabled = true;
                Assert.Equal(7, mb.GetHoldingRegisterS16(1));
                // The request frame is transaction 1, protocol 0, length 6, unit 1, function 3,
                // start 1 and one register; the reply has length 5 and value 7.
                Assert.Contains("TX: 00 01 00 00 00 06 01 03 00 01 00 01", monitor.Text);
                Assert.Contains("RX: 00 01 00 00 00 05 01 03 02 00 07", monitor.Text);
                server.Silent = true;
                mb.StartRetryRecord();
                // Each try times out after 300 ms; the report then shows two retries and the
                // device no longer counts as alive.
                Assert.ThrowsAny<IOException>(() => mb.GetHoldingRegisterS16(1));
                Assert.EndsWith("retries = 2", mb.RetryRport());
                Assert.False(mb.IsAlive());
            }
        }

        [Fact]
        public void PortsNeverFailsAndListsAllWhenAsked()
        {
            modbus mb = new modbus(null);
            Assert.NotNull(mb.Ports());
            mb.ListAllPorts = true;
            // With ListAllPorts set, Ports gives the system's serial port names in sorted order.
            Assert.Equal(System.IO.Ports.SerialPort.GetPortNames().OrderBy(p => p), mb.Ports());
            Assert.False(mb.IsAlive());
        }
    }
}
