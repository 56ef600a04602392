// Stand-in for Android.Bluetooth.BluetoothSocket (Mono.Android): a connection whose output stream delivers to the device.
using System;
using System.IO;

namespace Android.Bluetooth
{
    public sealed class BluetoothSocket : IDisposable
    {
        readonly BluetoothDevice device;
        readonly SocketOutputStream outputStream;

        internal BluetoothSocket(BluetoothDevice device)
        {
            this.device = device;
            outputStream = new SocketOutputStream(device);
        }

        public bool IsConnected { get; private set; }

        public Stream OutputStream
        {
            get { return outputStream; }
        }

        /// <summary>
        /// In this stub, Connect only sets IsConnected. On Android it opens the RFCOMM link, blocks
        /// until it succeeds and throws if it fails.
        /// </summary>
        public void Connect()
        {
            IsConnected = true;
        }

        public void Close()
        {
            outputStream.Flush();
            IsConnected = false;
        }

        public void Dispose()
        {
            Close();
        }

        // Collects written bytes; Flush hands them to the device.
        sealed class SocketOutputStream : Stream
        {
            readonly BluetoothDevice device;
            readonly MemoryStream pending = new MemoryStream();

            public SocketOutputStream(BluetoothDevice device)
            {
                this.device = device;
            }

            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return true; } }
            public override long Length { get { return pending.Length; } }
            public override long Position { get { return pending.Position; } set { throw new NotSupportedException(); } }

            /// <summary>
            /// Bytes wait here until Flush or Close hands them to the device. On Android, each
            /// write goes out on the socket at once.
            /// </summary>
            public override void Write(byte[] buffer, int offset, int count)
            {
                lock (pending)
                    pending.Write(buffer, offset, count);
            }

            public override void Flush()
            {
                byte[] data;
                lock (pending)
                {
                    if (pending.Length == 0)
                        return;
                    data = pending.ToArray();
                    pending.SetLength(0);
                }
                device.Receive(data);
            }

            public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }
    }
}
