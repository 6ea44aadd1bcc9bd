using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace GalraVex
{
    /// <summary>
    /// The Win32 named-pipe calls that NamedPipeUtil makes, done over System.IO.Pipes in byte mode
    /// (kernel32 is not there under Mono, nor the message mode): each message goes as a 4-byte
    /// length and its bytes, and is read back whole, as a message-mode pipe gives it. The error of
    /// the last failed call on a thread is returned by GetLastError. A handle is an instance
    /// created by CreateNamedPipe; ConnectNamedPipe never blocks (PIPE_NOWAIT) and ReadFile waits
    /// for the client's message.
    /// </summary>
    public class NamedPipeNative
    {
        public const uint PIPE_ACCESS_DUPLEX = 0x00000003;
        public const uint PIPE_TYPE_MESSAGE = 0x00000004;
        public const uint PIPE_READMODE_MESSAGE = 0x00000002;
        public const uint PIPE_NOWAIT = 0x00000001;

        /// <summary>
        /// No server listens on the pipe (ERROR_FILE_NOT_FOUND).
        /// </summary>
        public const uint ERROR_CANNOT_CONNECT_TO_PIPE = 2;
        public const uint ERROR_PIPE_BUSY = 231;
        public const uint ERROR_NO_DATA = 232;
        public const uint ERROR_PIPE_NOT_CONNECTED = 233;
        public const uint ERROR_MORE_DATA = 234;
        public const uint ERROR_PIPE_CONNECTED = 535;
        public const uint ERROR_PIPE_LISTENING = 536;
        private const uint ERROR_INVALID_HANDLE = 6;

        /// <summary>
        /// The wait for a server when CallNamedPipe is given 0, as a pipe created with a default
        /// timeout of 0 has.
        /// </summary>
        private const int DEFAULT_WAIT = 50;

        private class Instance
        {
            public string Name;
            public NamedPipeServerStream Pipe;
            public Task Connecting;
            public Thread Owner;
            public bool Taken;
            public bool Closed;
            public byte[] Pending;
            public int Offset;
        }

        [ThreadStatic]
        private static uint lastError;

        private static readonly Dictionary<IntPtr, Instance> handles = new Dictionary<IntPtr, Instance>();
        private static int lastHandle = 0;

        public static uint GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Sends one message and returns the server's reply message.
        /// </summary>
        public static bool CallNamedPipe(string name, byte[] inBuf, uint inLen, byte[] outBuf, uint outLen, out int bytesRead, int timeout)
        {
            bytesRead = 0;
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", ToPipeName(name), PipeDirection.InOut))
            {
                try
                {
                    client.Connect(timeout > 0 ? timeout : DEFAULT_WAIT);
                }
                catch (Exception ex) when (ex is TimeoutException || ex is IOException)
                {
                    lastError = ERROR_CANNOT_CONNECT_TO_PIPE;
                    return false;
                }
                try
                {
                    WriteMessage(client, inBuf, inLen);
                    byte[] message = ReadMessage(client);
                    if (message == null)
                    {
                        lastError = ERROR_PIPE_NOT_CONNECTED;
                        return false;
                    }
                    int offset = 0;
                    uint read;
                    bool ok = Copy(message, ref offset, outBuf, outLen, out read);
                    bytesRead = (int)read;
                    return ok;
                }
                catch (IOException)
                {
                    lastError = ERROR_PIPE_NOT_CONNECTED;
                    return false;
                }
            }
        }

        /// <summary>
        /// Creates a listening instance of the pipe. Instances of the same name that the thread which
        /// created them left unserved when it ended are closed first.
        /// </summary>
        public static IntPtr CreateNamedPipe(string name, uint openMode, uint pipeMode, int maxInstances, int outBufSize, int inBufSize, int defaultTimeout, IntPtr securityAttributes)
        {
            string pipeName = ToPipeName(name);
            foreach (KeyValuePair<IntPtr, Instance> kv in Snapshot())
            {
                if (kv.Value.Name == pipeName && !kv.Value.Taken && !kv.Value.Owner.IsAlive) CloseHandle(kv.Key);
            }
            Instance inst = new Instance { Name = pipeName, Owner = Thread.CurrentThread };
            try
            {
                inst.Pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, maxInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, inBufSize, outBufSize);
            }
            catch (IOException)
            {
                lastError = ERROR_PIPE_BUSY;
                return new IntPtr(-1);
            }
            IntPtr handle;
            lock (handles)
            {
                handle = new IntPtr(++lastHandle);
                handles.Add(handle, inst);
            }
            inst.Connecting = inst.Pipe.WaitForConnectionAsync();
            // A client that reaches an instance nobody will serve any more (its thread ended)
            // is let go, so that it fails instead of waiting for a reply.
            inst.Connecting.ContinueWith(t =>
            {
                while (!inst.Taken && !inst.Closed && inst.Owner.IsAlive) Thread.Sleep(50);
                if (!inst.Taken) CloseHandle(handle);
            });
            lastError = 0;
            return handle;
        }

        /// <summary>
        /// Always false: ERROR_PIPE_CONNECTED once a client is connected, ERROR_PIPE_LISTENING
        /// until then.
        /// </summary>
        public static bool ConnectNamedPipe(IntPtr handle, Overlapped overlapped)
        {
            Instance inst = Get(handle);
            if (inst == null) return false;
            if (!inst.Connecting.IsCompleted)
            {
                lastError = ERROR_PIPE_LISTENING;
            }
            else if (inst.Connecting.Status == TaskStatus.RanToCompletion)
            {
                inst.Taken = true;
                lastError = ERROR_PIPE_CONNECTED;
            }
            else
            {
                lastError = ERROR_NO_DATA;
            }
            return false;
        }

        /// <summary>
        /// Reads the client's message, or as much of it as fits (then false with ERROR_MORE_DATA,
        /// and the next call goes on with the rest).
        /// </summary>
        public static bool ReadFile(IntPtr handle, byte[] buf, uint toRead, out uint read, uint overlapped)
        {
            read = 0;
            Instance inst = Get(handle);
            if (inst == null) return false;
            try
            {
                if (inst.Pending == null)
                {
                    inst.Pending = ReadMessage(inst.Pipe);
                    inst.Offset = 0;
                }
            }
            catch (IOException)
            {
            }
            if (inst.Pending == null)
            {
                lastError = ERROR_PIPE_NOT_CONNECTED;
                return false;
            }
            bool ok = Copy(inst.Pending, ref inst.Offset, buf, toRead, out read);
            if (ok) inst.Pending = null;
            return ok;
        }

        /// <summary>
        /// Writes one message.
        /// </summary>
        public static bool WriteFile(IntPtr handle, byte[] buf, uint toWrite, out uint written, uint overlapped)
        {
            written = 0;
            Instance inst = Get(handle);
            if (inst == null) return false;
            try
            {
                WriteMessage(inst.Pipe, buf, toWrite);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
            {
                lastError = ERROR_NO_DATA;
                return false;
            }
            written = toWrite;
            lastError = 0;
            return true;
        }

        public static bool FlushFileBuffers(IntPtr handle)
        {
            Instance inst = Get(handle);
            if (inst == null) return false;
            try
            {
                inst.Pipe.Flush();
            }
            catch (IOException)
            {
            }
            return true;
        }

        public static bool DisconnectNamedPipe(IntPtr handle)
        {
            Instance inst = Get(handle);
            if (inst == null) return false;
            try
            {
                if (inst.Pipe.IsConnected) inst.Pipe.Disconnect();
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
            {
            }
            return true;
        }

        public static bool CloseHandle(IntPtr handle)
        {
            Instance inst;
            lock (handles)
            {
                if (!handles.TryGetValue(handle, out inst))
                {
                    lastError = ERROR_INVALID_HANDLE;
                    return false;
                }
                handles.Remove(handle);
            }
            inst.Closed = true;
            inst.Pipe.Dispose();
            return true;
        }

        private static Instance Get(IntPtr handle)
        {
            Instance inst;
            lock (handles)
            {
                if (handles.TryGetValue(handle, out inst)) return inst;
            }
            lastError = ERROR_INVALID_HANDLE;
            return null;
        }

        private static List<KeyValuePair<IntPtr, Instance>> Snapshot()
        {
            lock (handles)
            {
                return new List<KeyValuePair<IntPtr, Instance>>(handles);
            }
        }

        /// <summary>
        /// "\\.\pipe\FbServerPipe" gives "FbServerPipe".
        /// </summary>
        private static string ToPipeName(string name)
        {
            return name.Substring(name.LastIndexOf('\\') + 1);
        }

        private static void WriteMessage(Stream s, byte[] buf, uint length)
        {
            byte[] frame = new byte[4 + length];
            BitConverter.GetBytes((int)length).CopyTo(frame, 0);
            Array.Copy(buf, 0, frame, 4, length);
            s.Write(frame, 0, frame.Length);
            s.Flush();
        }

        /// <summary>
        /// One whole message, or null when the other end closed first.
        /// </summary>
        private static byte[] ReadMessage(Stream s)
        {
            byte[] header = ReadBytes(s, 4);
            return header == null ? null : ReadBytes(s, BitConverter.ToInt32(header, 0));
        }

        private static byte[] ReadBytes(Stream s, int count)
        {
            byte[] buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0) return null;
                got += n;
            }
            return buf;
        }

        private static bool Copy(byte[] message, ref int offset, byte[] buf, uint length, out uint copied)
        {
            copied = (uint)Math.Min(length, message.Length - offset);
            Array.Copy(message, offset, buf, 0, copied);
            offset += (int)copied;
            lastError = offset < message.Length ? ERROR_MORE_DATA : 0;
            return offset == message.Length;
        }
    }
}
