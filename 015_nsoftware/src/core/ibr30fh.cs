/*
 * Wraps one TCP connection. It resolves the remote and local endpoints, connects on a thread-pool
 * worker, reads through a circular receive buffer, and sends with either blocking or would-block
 * handling. Results go out through empty virtual hooks that a subclass overrides. Most methods
 * lock the base object w, and workers compare a token or their captured socket with the current
 * one, so callbacks from an earlier connection return without effect. Received bytes land at
 * writePosition, are scanned from scanPosition and consumed from readPosition; d cuts them into
 * lines, delimiter-ended blocks or size-limited chunks, hands each to v, and then issues the next
 * receive through o. An optional ibr30fe filter can sit between the socket and the buffer: it
 * takes raw bytes, pushes decoded data back through bd and sends through be.
 */
using System;
using System.Threading;
using nsoftware.core.j2cs;
using System.Net;
using System.Net.Sockets;

namespace nsoftware.core {
    internal class ibr30fh : ibr30hn, ibr30gz {
        /// <summary>
        /// connectMode is 0 for a synchronous connect, which a(bool, bool) waits on, and 1 for an
        /// asynchronous one; f and a(ibr30b6) act differently for mode 0.
        /// </summary>
        private int connectMode;
        internal bool a2;
        /// <summary>
        /// The live socket, or null when there is no connection. Workers and callbacks compare
        /// their captured socket with it to detect that the connection was closed or replaced.
        /// </summary>
        protected internal Socket kk = null;
        /// <summary>
        /// Socket handed to the constructor. h uses it once, for the next connection, instead of
        /// creating one, then clears it. c skips bind and connect if this socket is already
        /// connected.
        /// </summary>
        private Socket presetSocket = null;
        /// <summary>
        /// Token for the pending remote resolution. e acts only when handed the current token, so a
        /// late worker from an earlier call returns without writing anything.
        /// </summary>
        private Object remoteResolveToken = null;
        private IPAddress remoteAddress = null;
        private String remoteHost = "";
        private int remotePort = 0;
        private Object localResolveToken = null;
        private IPAddress localAddress = null;
        private bool useIPv6 = false;
        private String localHost = "";
        private int localPort = 0;
        private bool bindLowPort = false;
        /// <summary>
        /// Stored socket buffer sizes. g, b and j apply them to the socket, except when a size is
        /// 2048 or less, or is 65536 while ibr30el.a() returns 6 or more.
        /// </summary>
        private int receiveBufferSize = 65536;
        private int sendBufferSize = 65536;
        private bool optionFlag = false;
        private bool splitLines = false;
        /// <summary>
        /// Byte sequence that ends a block in d. An empty array turns delimiter search off, so z
        /// hands out whatever is buffered.
        /// </summary>
        private byte[] eolDelimiter = ibr30hn.gr;
        /// <summary>
        /// Largest block d hands out when no terminator is found. e clamps it to
        /// receiveBuffer.Length - 1, and a positive blockLimit lowers it further.
        /// </summary>
        private int maxBlockSize = 2048;
        private int blockLimit = 0;
        /// <summary>
        /// Terminator byte (10 or 13) that ended the last line from ReadLine, or -1. d uses it to
        /// swallow the second byte of a CR LF or LF CR pair.
        /// </summary>
        private int lastTerminator = -1;
        /// <summary>
        /// When false, d delivers nothing and leaves data buffered. CloseSocket clears it, and only
        /// h(true) sets it again.
        /// </summary>
        private bool acceptData = true;
        private bool lingerEnabled = true;
        private bool debugOption = false;
        private bool keepAlive = false;
        private int keepAliveTime = 0;
        private int keepAliveInterval = 0;
        private bool blocking = true;
        /// <summary>
        /// Circular receive buffer. readPosition marks the start of undelivered data, scanPosition
        /// how far a terminator search has got, and writePosition where the next received byte
        /// goes. Equal read and write positions mean the buffer is empty.
        /// </summary>
        private byte[] receiveBuffer = null;
        private int readPosition = 0;
        private int scanPosition = 0;
        private int writePosition = 0;
        /// <summary>
        /// Gate checked by b, which refuses to send unless it is set. It is set on connect, at the
        /// end of a send loop and by WaitUntilWritable.
        /// </summary>
        private bool readyToSend = false;
        /// <summary>
        /// True while the send loop runs. CloseSocket waits on it, and while it is set the receive
        /// callback keeps a reset error as an error.
        /// </summary>
        private bool sending = false;
        private int bytesSent = 0;
        /// <summary>
        /// True when no receive is outstanding, so o may issue one. o clears it and arriving data
        /// sets it again.
        /// </summary>
        internal bool ak = false;
        private bool processing = false;
        private bool connecting = false;
        /// <summary>
        /// 0 means not connected and 1 connected. 2 means the remote side closed, a receive failed,
        /// or a closing filter detach occurred; in state 2, d drains the buffer and then releases
        /// the connection.
        /// </summary>
        private int connectionState = 0;
        private bool resetIsClose = true;
        /// <summary>
        /// Set when a filter is attached while a receive into receiveBuffer is still outstanding,
        /// so that receive's completion is read from receiveBuffer rather than filterBuffer.
        /// </summary>
        internal bool ap = false;
        /// <summary>
        /// Set by bi so that the next completed receive moves any bytes that landed in filterBuffer
        /// into receiveBuffer.
        /// </summary>
        private bool filterDetached = false;
        private ibr30fe filter = null;
        private byte[] filterBuffer = null;
        private bool closeOnDetach = false;
        private bool auxFlag = false;
        private AsyncCallback receiveCallback = null;
        private WaitCallback resolveRemoteCallback = null;
        private WaitCallback resolveLocalCallback = null;
        private WaitCallback waitWritableCallback = null;
        private WaitCallback connectCallback = null;
        private ibr30au owner = null;
        /// <summary>
        /// Error from bind, connect or receive that is reported later. The send loop throws it,
        /// disconnect passes it to u, and a failed connect passes it to a(ibr30b6).
        /// </summary>
        private ibr30b6 pendingError = null;

        internal ibr30fh(ibr30au owner, Socket socket, Object sync) : base(sync) {
            this.owner = owner;
            this.presetSocket = socket;
            // The buffer has 65537 bytes. One slot always stays free, so a full buffer never looks
            // like an empty one; at most 65536 bytes can be buffered.
            this.receiveBuffer = new byte[65536 + 1];
            // The delegates are built once here and reused for every receive, resolution,
            // writability wait and connect worker.
            this.receiveCallback = new AsyncCallback(this.a);
            this.resolveLocalCallback = new WaitCallback(this.d);
            this.resolveRemoteCallback = new WaitCallback(this.e);
            this.waitWritableCallback = new WaitCallback(this.WaitUntilWritable);
            this.connectCallback = new WaitCallback(this.c);
        }

        internal Socket s() {
            return this.kk;
        }

        internal ibr30fe q() {
            return this.filter;
        }

        /// <summary>
        /// Sets RemoteHost and resolves it before returning. A null or empty host clears the
        /// address, and an IP literal is parsed in place. Any other name is resolved by e on a
        /// worker, while this call loops on owner.cw until an address appears or owner.t holds an
        /// error.
        /// </summary>
        internal void a(String host) {
            lock (base.w) {
                if (this.kk != null) {
                    throw new ibr30b6(101, "Cannot change the RemoteHost at this time. A connection is in progress.");
                }
                this.remoteHost = host != null ? host : "";
                this.remoteAddress = null;
                if (this.remoteHost.Length == 0) {
                    return;
                }
                if (IPAddress.TryParse(this.remoteHost, out this.remoteAddress)) {
                    return;
                }
                this.remoteAddress = null;
                // A fresh token for each call lets e recognise whether it still belongs to this
                // request. The finally block clears the token, so a worker that runs after the
                // wait has ended does nothing.
                this.remoteResolveToken = new Object();
                try {
                    this.owner.s();
                    ThreadPool.QueueUserWorkItem(this.resolveRemoteCallback, this.remoteResolveToken);
                    while (this.remoteAddress == null && this.owner.t == null) {
                        this.owner.cw();
                    }
                } finally {
                    this.remoteResolveToken = null;
                }
            }
        }

        /// <summary>
        /// Worker that resolves remoteHost. It takes the first address, then prefers the first one
        /// whose family matches useIPv6. For example, a list of one IPv6 address then one IPv4
        /// address yields the IPv4 one when useIPv6 is false. An empty list makes AddressList[0]
        /// throw; that, like any lookup failure, is stored in owner.t and ends the caller's wait.
        /// </summary>
        internal void e(Object token) {
            lock (base.w) {
                if (token != this.remoteResolveToken) {
                    return;
                }
                try {
                    IPHostEntry hostEntry = Dns.GetHostEntry(this.remoteHost);
                    this.remoteAddress = hostEntry.AddressList[0];
                    for (int i = 0; i < hostEntry.AddressList.Length; i++) {
                        if (hostEntry.AddressList[i].AddressFamily == (useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
                            this.remoteAddress = hostEntry.AddressList[i];
                            break;
                        }
                    }
                } catch (Exception exception0) {
                    owner.t = new ibr30b6(exception0);
                }
                ibr30f6.a(base.w);
            }
        }

        /// <summary>
        /// TCP port on the host that the protocol is directed towards.
        /// </summary>
        internal void h(int port) {
            // Changes are rejected while a socket exists, because c reads remotePort when it
            // connects.
            lock (base.w) {
                if (this.kk == null) {
                    this.remotePort = port;
                } else {
                    String message = "Cannot change the RemotePort at this time. A connection is in progress.";
                    throw new ibr30b6(100, message);
                }
            }
        }

        /// <summary>
        /// The local protocol address to bind connections to.
        /// </summary>
        internal String t() {
            // Once the socket is bound, its real address wins over the configured host. With
            // nothing configured, the machine name from Dns.GetHostName is returned.
            lock (base.w) {
                if (this.kk != null && this.kk.LocalEndPoint != null) {
                    try {
                        return ((IPEndPoint)this.kk.LocalEndPoint).Address.ToString();
                    } catch (Exception exception0) {
                        throw new ibr30b6(exception0);
                    }
                }
                if (this.localHost.Length > 0) {
                    return this.localHost;
                } else {
                    return Dns.GetHostName();
                }
            }
        }

        /// <summary>
        /// Whether to use IPv6.
        /// </summary>
        internal void c(bool value) {
            // Only affects later address resolution in e or d and the wildcard address chosen in
            // h. It does not touch an existing socket, and it does not re-resolve a host that is
            // already set.
            this.useIPv6 = value;
        }

        internal bool d() {
            return this.useIPv6;
        }

        internal bool g() {
            return this.resetIsClose;
        }

        /// <summary>
        /// When set, the receive callback treats reset or abort errors as an ordinary close, unless
        /// a send is running.
        /// </summary>
        internal void l(bool value) {
            this.resetIsClose = value;
        }

        internal bool m() {
            return this.optionFlag;
        }

        internal void k(bool value) {
            this.optionFlag = value;
        }

        /// <summary>
        /// Mirrors a(String) for LocalHost. An empty value clears localAddress, so h later binds to
        /// the wildcard address. A literal is parsed, and a name is resolved by d on a worker while
        /// this call waits.
        /// </summary>
        internal void b(String host) {
            lock (base.w) {
                if (this.kk != null) {
                    String message = "Cannot change the LocalHost at this time. A connection is in progress.";
                    throw new ibr30b6(1119, message);
                }
                if (host == null) {
                    host = "";
                }
                this.localHost = host;
                this.localAddress = null;
                if (this.localHost.Length == 0) {
                    return;
                }
                if (IPAddress.TryParse(this.localHost, out this.localAddress)) {
                    return;
                }
                this.localResolveToken = new Object();
                try {
                    this.owner.s();
                    ThreadPool.QueueUserWorkItem(this.resolveLocalCallback, this.localResolveToken);
                    while (this.localAddress == null && this.owner.t == null) {
                        this.owner.cw();
                    }
                } finally {
                    this.localResolveToken = null;
                }
            }
        }

        /// <summary>
        /// Makes the same address choice as e, but for localHost. Unlike e, it also clears
        /// localResolveToken itself.
        /// </summary>
        internal void d(Object token) {
            lock (base.w) {
                if (token != this.localResolveToken) {
                    return;
                }
                try {
                    IPHostEntry hostEntry = Dns.GetHostEntry(this.localHost);
                    this.localAddress = hostEntry.AddressList[0];
                    for (int i = 0; i < hostEntry.AddressList.Length; i++) {
                        if (hostEntry.AddressList[i].AddressFamily == (useIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork)) {
                            this.localAddress = hostEntry.AddressList[i];
                            break;
                        }
                    }
                } catch (Exception exception0) {
                    owner.t = new ibr30b6(exception0);
                }
                this.localResolveToken = null;
                ibr30f6.a(base.w);
            }
        }

        /// <summary>
        /// Once the socket has a port, the port actually bound is returned; this matters when
        /// localPort is 0 and the system picks one. Otherwise the configured value is returned.
        /// </summary>
        internal int ah() {
            lock (base.w) {
                if (this.kk != null && this.kk.LocalEndPoint != null) {
                    try {
                        return ((IPEndPoint)this.kk.LocalEndPoint).Port;
                    } catch (Exception exception0) {
                        throw new ibr30b6(exception0);
                    }
                }
                return this.localPort;
            }
        }

        internal void f(int port) {
            lock (base.w) {
                if (this.kk != null) {
                    String message = "Cannot change the LocalPort at this time. A connection is in progress.";
                    throw new ibr30b6(106, message);
                }
                this.localPort = port;
            }
        }

        /// <summary>
        /// Any size below the buffer length is kept as is; anything larger is clamped to 65536, so
        /// a request of 100000 becomes 65536. If delivery is enabled, k reruns it at once so that
        /// data already buffered is split under the new limit.
        /// </summary>
        protected internal void e(int size) {
            lock (base.w) {
                if (size < this.receiveBuffer.Length) {
                } else {
                    size = this.receiveBuffer.Length - 1;
                }
                this.maxBlockSize = size;
                if (this.acceptData) {
                    this.k();
                }
            }
        }

        /// <summary>
        /// A positive blockLimit reduces the block size used by ReadUntilDelimiter and z to
        /// min(blockLimit, maxBlockSize). A value of 0 or less leaves maxBlockSize alone.
        /// </summary>
        protected internal void c(int limit) {
            lock (base.w) {
                this.blockLimit = limit;
                if (this.acceptData) {
                    this.k();
                }
            }
        }

        /// <summary>
        /// The size is always stored. It is applied to a connected socket unless it is 2048 or
        /// less, or equals 65536 while ibr30el.a() returns 6 or more. A failed set is ignored,
        /// since j applies the stored value again on the next connect.
        /// </summary>
        protected internal void g(int size) {
            lock (base.w) {
                if (this.kk != null && this.kk.Connected) {
                    try {
                        if (!(size <= 2048 || (size == 65536 && ibr30el.a() >= 6))) {
                            this.kk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, size);
                        }
                    } catch {
                    }
                }
                this.receiveBufferSize = size;
            }
        }

        protected internal int i() {
            lock (base.w) {
                return this.receiveBufferSize;
            }
        }

        /// <summary>
        /// Follows the same rules as g(int), for the send buffer.
        /// </summary>
        protected internal void b(int size) {
            lock (base.w) {
                if (this.kk != null && this.kk.Connected) {
                    try {
                        if (!(size <= 2048 || (size == 65536 && ibr30el.a() >= 6))) {
                            this.kk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, size);
                        }
                    } catch {
                    }
                }
                this.sendBufferSize = size;
            }
        }

        protected internal int y() {
            lock (base.w) {
                return this.sendBufferSize;
            }
        }

        /// <summary>
        /// Switching line mode reruns delivery, so buffered data follows the new mode.
        /// </summary>
        internal void a(bool value) {
            lock (base.w) {
                this.splitLines = value;
                if (this.acceptData) {
                    this.k();
                }
            }
        }

        protected internal void b(byte[] delimiter) {
            lock (base.w) {
                this.eolDelimiter = delimiter;
                if (this.acceptData) {
                    this.k();
                }
            }
        }

        /// <summary>
        /// With keepalive on and a custom time or interval set, a structure of three unsigned
        /// 32-bit fields (on flag, idle time and probe interval in milliseconds) goes through
        /// IOControl; a zero time becomes 7200000 and a zero interval becomes 1000. Otherwise only
        /// the plain KeepAlive option is set, and if that fails the current value is read back so
        /// that keepAlive reports the socket's real state.
        /// </summary>
        internal void f(bool enable) {
            lock (base.w) {
                if (this.kk != null && this.kk.Connected) {
                    try {
                        if (enable && (this.keepAliveTime > 0 || this.keepAliveInterval > 0)) {
                            byte[] inOptionValues = new byte[12];
                            BitConverter.GetBytes((uint)(enable ? 1 : 0)).CopyTo(inOptionValues, 0);
                            BitConverter.GetBytes((uint)(this.keepAliveTime > 0 ? this.keepAliveTime : 7200000)).CopyTo(inOptionValues, 4);
                            BitConverter.GetBytes((uint)(this.keepAliveInterval > 0 ? this.keepAliveInterval : 1000)).CopyTo(inOptionValues, 8);
                            this.kk.IOControl(IOControlCode.KeepAliveValues, inOptionValues, null);
                        } else {
                            try {
                                this.kk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, enable ? 1 : 0);
                            } catch {
                                try {
                                    enable = (Int32)this.kk.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive) == 1;
                                } catch {
                                }
                            }
                        }
                    } catch {
                    }
                }
                this.keepAlive = enable;
            }
        }

        internal bool r() {
            lock (base.w) {
                return this.keepAlive;
            }
        }

        internal void d(int time) {
            lock (base.w) {
                this.keepAliveTime = time;
                // Keepalive ends up on when the time or interval is positive or it was already on.
                // Setting the time to 0, with the interval 0 and keepalive off, leaves it off.
                this.f(time > 0 || this.keepAliveInterval > 0 || this.keepAlive);
            }
        }

        internal int w() {
            lock (base.w) {
                return this.keepAliveTime;
            }
        }

        internal void i(int interval) {
            lock (base.w) {
                this.keepAliveInterval = interval;
                this.f(this.keepAliveTime > 0 || interval > 0 || this.keepAlive);
            }
        }

        internal int ad() {
            lock (base.w) {
                return this.keepAliveInterval;
            }
        }

        /// <summary>
        /// Applied to a connected socket immediately, and always stored so that j applies it after
        /// the next connect.
        /// </summary>
        internal void g(bool value) {
            lock (base.w) {
                if (this.kk != null && this.kk.Connected) {
                    try {
                        this.kk.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, value);
                    } catch {
                    }
                }
                this.debugOption = value;
            }
        }

        internal bool e() {
            lock (base.w) {
                return this.debugOption;
            }
        }

        /// <summary>
        /// Re-enabling delivery immediately hands out any blocks buffered while it was off.
        /// </summary>
        internal void h(bool value) {
            lock (base.w) {
                this.acceptData = value;
                if (value) {
                    this.k();
                }
            }
        }

        /// <summary>
        /// True only in state 1. State 2, where the remote side has closed but data is still
        /// buffered, counts as not connected.
        /// </summary>
        internal bool n() {
            lock (base.w) {
                return this.connectionState == 1;
            }
        }

        /// <summary>
        /// Connects or disconnects. A synchronous connect starts the worker through h, then loops
        /// on owner.cw until state 1. If the failed connection has been released in the meantime,
        /// kk is null and error 1120 is raised. Any ibr30b6 during connect releases the socket
        /// before it is rethrown. A disconnect with no socket does nothing; otherwise it releases
        /// the connection and passes pendingError to u.
        /// </summary>
        internal void a(bool connect, bool synchronous) {
            if (connect) {
                this.connectMode = synchronous ? 0 : 1;
                this.readyToSend = false;
                try {
                    this.h();
                    if (this.connectMode == 0) {
                        while (!this.n()) {
                            if (this.kk == null) {
                                throw new ibr30b6(1120, "Connection dropped by remote host.");
                            }
                            this.owner.cw();
                        }
                    }
                } catch (ibr30b6 ex) {
                    this.ReleaseConnection();
                    throw ex;
                }
            } else {
                if (this.kk == null) {
                    return;
                }
                this.ReleaseConnection();
                this.u(this.pendingError);
            }
        }

        /// <summary>
        /// Prepares and starts a connect. remoteAddress is required, so a RemoteHost must have
        /// resolved first. When no local address is set, the wildcard address of the family chosen
        /// by useIPv6 is used. The socket is passed as the worker's state so that c can tell
        /// whether it is still current.
        /// </summary>
        internal void h() {
            this.owner.t = null;
            this.readPosition = this.scanPosition = this.writePosition = 0;
            this.connectionState = 0;
            if (this.remoteAddress == null) {
                throw new ibr30b6(102, "The RemoteHost address is invalid.");
            }
            if (this.localAddress == null) {
                this.localAddress = this.useIPv6 ? IPAddress.IPv6Any : IPAddress.Any;
            }
            if (this.presetSocket != null) {
                this.kk = this.presetSocket;
                this.presetSocket = null;
            } else {
                this.kk = new Socket(this.remoteAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            }
            ThreadPool.QueueUserWorkItem(this.connectCallback, this.kk);
        }

        /// <summary>
        /// Applied only to a socket in state 1; otherwise the value is stored and j applies it
        /// after the next connect.
        /// </summary>
        internal void e(bool value) {
            lock (base.w) {
                if (this.n()) {
                    this.kk.Blocking = value;
                }
                this.blocking = value;
            }
        }

        /// <summary>
        /// Reports the socket's own mode while a socket exists, and the stored setting otherwise.
        /// </summary>
        internal bool p() {
            lock (base.w) {
                if (this.kk != null) {
                    return this.kk.Blocking;
                }
                return this.blocking;
            }
        }

        /// <summary>
        /// Connect worker on the thread pool. It returns if the socket was replaced before it ran.
        /// Bind and connect run outside the lock, and their failures are kept in pendingError
        /// rather than thrown, so OnConnectCompleted can report them. All exceptions are swallowed,
        /// because nothing above this worker could catch them.
        /// </summary>
        internal void c(Object target) {
            lock (base.w) {
                if (target != this.kk) {
                    return;
                }
                this.connecting = true;
            }
            try {
                if (!this.kk.Connected) {
                    // With no fixed local port and bindLowPort set, it tries ports from 512 plus
                    // ibr30k.a() modulo 300 up to 999 and keeps the first one that binds. If none
                    // binds, error 5001 is stored.
                    if (this.localPort == 0 && this.bindLowPort) {
                        bool bound = false;
                        for (int port = 512 + (int)(ibr30k.a() % 300); !bound && port < 1000; port++) {
                            try {
                                this.kk.Bind(new IPEndPoint(this.localAddress, port));
                                bound = true;
                            } catch (SocketException) {
                                this.owner.x(0);
                            }
                        }
                        if (!bound) {
                            this.pendingError = new ibr30b6(5001, "All addresses are in use at this moment.");
                        }
                    } else {
                        try {
                            this.kk.Bind(new IPEndPoint(this.localAddress, this.localPort));
                        } catch (Exception ex) {
                            this.pendingError = new ibr30b6(ex, 5001, "Could not bind to LocalPort.");
                        }
                    }
                    // Connect is skipped when binding failed, so the bind error is the one that
                    // gets reported.
                    if (this.pendingError == null) {
                        try {
                            this.kk.Connect(new IPEndPoint(this.remoteAddress, this.remotePort));
                        } catch (Exception ex) {
                            this.pendingError = new ibr30b6(ex, 700, "Connection failed: " + ex.Message);
                        }
                    }
                }
                this.OnConnectCompleted(this.kk);
            } catch {
            }
        }

        /// <summary>
        /// On success it applies the stored options, enters state 1, opens sending and receiving,
        /// and calls f, which runs the t and x hooks. If a hook closed or replaced the socket, it
        /// returns before k, so no read starts on a stale socket. On failure it releases the socket
        /// and reports pendingError through a(ibr30b6) before clearing it.
        /// </summary>
        private void OnConnectCompleted(Object target) {
            try {
                lock (base.w) {
                    this.connecting = false;
                    if (this.kk != null && this.kk.Connected) {
                        this.j();
                        this.connectionState = 1;
                        this.readyToSend = this.ak = true;
                        this.f();
                        if (target != this.kk) {
                            return;
                        }
                        this.k();
                    } else {
                        this.ReleaseConnection();
                        this.a(this.pendingError);
                        this.pendingError = null;
                    }
                    ibr30f6.a(base.w);
                }
            } catch {
            }
        }

        /// <summary>
        /// Returns the wrapped position offset steps past position, provided at least required
        /// bytes lie from there up to writePosition; otherwise it returns -1. Example:
        /// writePosition 10, position 7, offset 1 gives next 8 and a distance of 2, so required 2
        /// returns 8 while required 3 returns -1. A required value of 0 always succeeds.
        /// </summary>
        private int Advance(int position, int offset, int required) {
            int next = this.a(position, offset);
            if (this.a(this.writePosition, -next) >= required) {
                return next;
            }
            return -1;
        }

        /// <summary>
        /// Copies a section of the receive buffer to the given target array.
        /// </summary>
        internal void a(byte[] target, int count) {
            // Data is contiguous when writePosition is ahead of readPosition or when the copy does
            // not cross the buffer end. Otherwise it is split: with readPosition 65530 and count
            // 12, 7 bytes come from the end and 5 from index 0.
            if (this.writePosition > this.readPosition) {
                Array.Copy(this.receiveBuffer, this.readPosition, target, 0, count);
            } else if ((this.readPosition + count) <= this.receiveBuffer.Length) {
                Array.Copy(this.receiveBuffer, this.readPosition, target, 0, count);
            } else {
                Array.Copy(this.receiveBuffer, this.readPosition, target, 0, this.receiveBuffer.Length - this.readPosition);
                int remaining = count - (this.receiveBuffer.Length - this.readPosition);
                Array.Copy(this.receiveBuffer, 0, target, this.receiveBuffer.Length - this.readPosition, remaining);
            }
        }

        /// <summary>
        /// Takes the sum of the two values and makes sure they fit within the range of the receive buffer.
        /// </summary>
        internal int a(int position, int offset) {
            // Handles one wrap only, so offset must lie within one buffer length. a(writePosition,
            // -readPosition) gives the number of buffered bytes: writePosition 5 and readPosition
            // 65530 give -65525 + 65537 = 12.
            int result = position + offset;
            if (result < 0) {
                result += this.receiveBuffer.Length;
            } else if (result >= this.receiveBuffer.Length) {
                result -= this.receiveBuffer.Length;
            }
            return result;
        }

        /// <summary>
        /// Takes a sequence of bytes and returns a block of data from the current position up to the first match of the sequence (exclusive).
        /// </summary>
        private byte[] ReadUntilDelimiter(byte[] delimiter, ref bool found) {
            // The search resumes at scanPosition. The first pass checks that position itself (step
            // 0), and later passes move on one byte at a time. Advance rejects a candidate with
            // fewer than delimiter-length bytes left, so a partial delimiter at the end waits for
            // more data.
            int position;
            int step = 0;
            int length = delimiter.Length;
            byte[] block = null;
            int limit = this.maxBlockSize;
            if (this.blockLimit > 0) {
                limit = Math.Min(this.blockLimit, limit);
            }
            while ((position = this.Advance(this.scanPosition, step, length)) != -1) {
                this.scanPosition = position;
                // When limit bytes lie between readPosition and the candidate without a match,
                // exactly limit bytes are returned and found stays false.
                if (limit > 0 && this.a(this.scanPosition, -this.readPosition) == limit) {
                    block = new byte[limit];
                    this.a(block, limit);
                    break;
                }
                int match = this.scanPosition;
                int matched = 0;
                while (matched < length && this.receiveBuffer[match] == delimiter[matched]) {
                    match = this.a(match, 1);
                    matched++;
                }
                if (matched == length) {
                    // The block excludes the delimiter, and scanPosition moves past it. Example:
                    // 'ab' CR LF buffered from readPosition 0, with a CR LF delimiter, matches at
                    // 2; match ends at 4, so size is 4 - 0 - 2 = 2.
                    int size = this.a(match, -this.readPosition) - length;
                    block = new byte[size];
                    this.a(block, size);
                    this.scanPosition = match;
                    found = true;
                    break;
                }
                step = 1;
            }
            return block;
        }

        /// <summary>
        /// Finds the first CR or LF at or after scanPosition. The line excludes that byte,
        /// scanPosition moves past it, and lastTerminator records it. Example: 'hi' CR LF from 0
        /// stops at 2; scanPosition becomes 3 and size is 3 - 0 - 1 = 2. When no terminator is
        /// buffered it returns null, leaving scanPosition at the last byte checked.
        /// </summary>
        private byte[] ReadLine() {
            int position;
            int step = 0;
            byte[] line = null;
            while ((position = this.Advance(this.scanPosition, step, 1)) != -1) {
                this.scanPosition = position;
                int current = this.receiveBuffer[this.scanPosition];
                if (current == 10 || current == 13) {
                    this.scanPosition = this.a(this.scanPosition, 1);
                    int size = this.a(this.scanPosition, -this.readPosition) - 1;
                    line = new byte[size];
                    this.a(line, size);
                    this.lastTerminator = current;
                    break;
                }
                step = 1;
            }
            return line;
        }

        /// <summary>
        /// Fallback chunking. It returns limit bytes when at least that many are buffered, or, only
        /// when no delimiter is set, everything that is buffered. Otherwise it returns null and the
        /// data waits. scanPosition is set to the end of the returned bytes, and d then moves
        /// readPosition there.
        /// </summary>
        internal byte[] z() {
            int limit = this.maxBlockSize;
            if (this.blockLimit > 0) {
                limit = Math.Min(this.blockLimit, limit);
            }
            if (this.a(this.writePosition, -this.readPosition) >= limit) {
                byte[] block = new byte[limit];
                this.a(block, limit);
                this.scanPosition = this.a(this.readPosition, limit);
                return block;
            }
            if (this.eolDelimiter.Length == 0) {
                int size = this.a(this.writePosition, -this.readPosition);
                byte[] rest = new byte[size];
                this.a(rest, size);
                this.scanPosition = this.writePosition;
                return rest;
            }
            return null;
        }

        internal void k() {
            this.d(true);
        }

        /// <summary>
        /// Delivery loop; checkState true skips all work when not connected and enables the close
        /// handling for states 1 and 2. A nested call, made during a running delivery or from a
        /// thread other than owner.h when that is set, only calls ibr30f6.a(base.w) and returns, so
        /// v is never re-entered. Each pass hands one block to v and repeats while the socket is
        /// unchanged, because v may close or replace it.
        /// </summary>
        internal void d(bool checkState) {
            if (checkState && this.connectionState == 0) {
                return;
            }
            if (this.processing || this.owner.h != null && Thread.CurrentThread != this.owner.h) {
                ibr30f6.a(base.w);
                return;
            }
            this.processing = true;
            try {
                Socket socket = this.kk;
                bool delivered;
                do {
                    delivered = false;
                    // CR followed by LF, or LF followed by CR, sums to 10 + 13 = 23. The second
                    // byte is then skipped, so the pair ends a single line. If that byte has not
                    // arrived yet, the loop stops and keeps lastTerminator for the next call.
                    if (this.lastTerminator != -1) {
                        if (this.scanPosition == this.writePosition) {
                            break;
                        } else if (this.lastTerminator + this.receiveBuffer[this.scanPosition] == 23) {
                            this.scanPosition = this.readPosition = this.Advance(this.scanPosition, 1, 0);
                        }
                        this.lastTerminator = -1;
                    }
                    if (!this.acceptData) {
                        break;
                    }
                    if (this.readPosition != this.writePosition) {
                        byte[] block;
                        // Line mode is tried first. When no line end is buffered, it falls through
                        // to the delimiter and size rules below.
                        if (this.splitLines && (block = this.ReadLine()) != null) {
                            this.readPosition = this.scanPosition;
                            this.owner.x(block.Length);
                            this.v(block, true);
                            delivered = true;
                        } else if (this.eolDelimiter.Length != 0) {
                            bool found = false;
                            if ((block = this.ReadUntilDelimiter(this.eolDelimiter, ref found)) != null) {
                                this.readPosition = this.scanPosition;
                                this.owner.x(block.Length);
                                this.v(block, found);
                                delivered = true;
                            } else if ((block = this.z()) != null) {
                                this.readPosition = this.scanPosition;
                                this.owner.x(block.Length);
                                this.v(block, false);
                                delivered = true;
                            }
                        } else if ((block = this.z()) != null) {
                            this.readPosition = this.scanPosition;
                            this.owner.x(block.Length);
                            this.v(block, false);
                            delivered = true;
                        }
                    }
                    // In state 2, leftover bytes that cannot form a block are discarded so that
                    // the close below can go ahead.
                    if (!delivered) {
                        if (checkState && this.connectionState == 2) {
                            this.readPosition = this.scanPosition = this.writePosition;
                        }
                        break;
                    }
                } while (socket == this.kk);
            } finally {
                this.processing = false;
            }
            // Once the remote side has closed and everything is consumed, the connection is
            // released and u gets any stored error. While still connected, o issues the next
            // receive; this also restarts reading after a full buffer has been drained.
            if (checkState && this.connectionState == 2 && this.readPosition == this.writePosition) {
                this.ReleaseConnection();
                this.u(this.pendingError);
                this.pendingError = null;
            }
            if (checkState && this.connectionState == 1) {
                this.o();
            }
        }

        /// <summary>
        /// Returns the contiguous free space from writePosition, which is the most a single receive
        /// can take. With read 0 and write 0 it gives 65536, one slot being kept free; with read
        /// 100 and write 100 it gives 65437 up to the end; with read 100 and write 40 it gives 59.
        /// </summary>
        internal int v() {
            int free;
            if (this.writePosition >= this.readPosition) {
                free = this.receiveBuffer.Length - this.writePosition;
                if (this.readPosition == 0) {
                    free--;
                }
            } else {
                free = this.readPosition - this.writePosition - 1;
            }
            return free;
        }

        /// <summary>
        /// When set, a filter detach that bi reports as closing moves the connection to state 2.
        /// </summary>
        public void j(bool value) {
            this.closeOnDetach = value;
        }

        public bool u() {
            return this.closeOnDetach;
        }

        public void i(bool value) {
            this.auxFlag = value;
        }

        public bool ae() {
            return this.auxFlag;
        }

        /// <summary>
        /// Attaches a filter between the socket and the buffer; kk must exist. The socket is forced
        /// into blocking mode, and a 20480-byte filterBuffer holds raw reads. If a receive into
        /// receiveBuffer is already outstanding (ak false), ap marks its bytes as raw data for the
        /// filter. With no receive outstanding, processing is cleared and o starts reading through
        /// the filter at once.
        /// </summary>
        internal void a(ibr30fe newFilter) {
            this.kk.Blocking = true;
            this.filterBuffer = new byte[4096 * 5];
            this.ap = !this.ak;
            this.filterDetached = false;
            (this.filter = newFilter).cb(this);
            if (this.ak) {
                this.processing = false;
                this.o();
            }
        }

        /// <summary>
        /// Issues at most one receive at a time, guarded by ak, into the contiguous free space; if
        /// none is free it returns, and the next d call retries. When a filter reports cc() as
        /// true, it is read synchronously through cd, and its output is counted as received and
        /// delivered at once. Otherwise raw bytes are read into filterBuffer. If BeginReceive
        /// throws, the error goes to w and the connection is closed.
        /// </summary>
        internal void o() {
            if (!this.ak) {
                return;
            }
            int count = this.v();
            if (count <= 0) {
                return;
            }
            this.ak = false;
            byte[] buffer = this.receiveBuffer;
            int offset = this.writePosition;
            if (this.filter != null) {
                if (this.filter.cc()) {
                    int read = this.filter.cd(buffer, offset, count);
                    this.owner.a(1, buffer, offset, read);
                    this.writePosition = this.a(this.writePosition, read);
                    this.ak = true;
                    this.k();
                    return;
                }
                buffer = this.filterBuffer;
                offset = 0;
                count = this.filterBuffer.Length;
            }
            try {
                this.kk.BeginReceive(buffer, offset, count, SocketFlags.None, this.receiveCallback, this.kk);
            } catch (Exception ex) {
                this.w(new ibr30b6(ex));
                try {
                    this.a(false, false);
                } catch {
                }
            }
        }

        /// <summary>
        /// Receive completion. Results for a socket that is no longer current are ignored. A reset
        /// or abort is treated as a normal close when resetIsClose is set and no send is running;
        /// during a send it is kept as an error. In either case received stays 0, which
        /// OnDataReceived turns into state 2.
        /// </summary>
        internal void a(IAsyncResult result) {
            lock (base.w) {
                if (result.AsyncState != this.kk) {
                    return;
                }
                int received = 0;
                try {
                    received = this.kk.EndReceive(result);
                } catch (Exception ex) {
                    if (this.resetIsClose && ex is SocketException) {
                        switch (((SocketException)ex).ErrorCode) {
                            case 10052: // WSAENETRESET
                            case 10053: // WSAECONNABORTED
                            case 10054: // WSAECONNRESET
                                // this condition indicates that the connection was closed
                                if (!this.sending) {
                                    ex = null;
                                }
                                break;
                        }
                    }
                    if (ex != null) {
                        this.pendingError = new ibr30b6(ex);
                    }
                }
                this.OnDataReceived(received);
            }
        }

        /// <summary>
        /// With a filter, raw bytes go to filter.ce and count drops to 0, because the decoded bytes
        /// come back through bd. After a detach, bytes that landed in filterBuffer are copied to
        /// writePosition and the filter state is cleared. Without a filter, the bytes are reported
        /// through owner.a(1, ...) and writePosition advances. Zero bytes set state 2; k then
        /// delivers and releases the connection once the buffer is drained.
        /// </summary>
        private void OnDataReceived(int count) {
            try {
                if (count > 0) {
                    if (this.filter != null) {
                        if (this.ap) {
                            this.filter.ce(this.receiveBuffer, this.writePosition, count);
                            this.ap = false;
                        } else {
                            this.filter.ce(this.filterBuffer, 0, count);
                        }
                        count = 0;
                    }
                    if (this.filterDetached) {
                        if (this.filterBuffer != null) {
                            Array.Copy(this.filterBuffer, 0, this.receiveBuffer, this.writePosition, count);
                        } else {
                            count = 0;
                        }
                        this.filterDetached = false;
                        this.filter = null;
                        this.filterBuffer = null;
                    }
                    if (this.filter == null) {
                        this.owner.a(1, this.receiveBuffer, this.writePosition, count);
                    }
                    this.writePosition = this.a(this.writePosition, count);
                    this.ak = true;
                } else {
                    this.connectionState = 2;
                }
                this.k();
            } catch (Exception ex) {
                try {
                    if (this.connectionState == 1) {
                        this.o();
                    }
                    this.w(new ibr30b6(ex));
                } catch {
                }
            }
        }

        /// <summary>
        /// Detaches any filter, calling cg only while the connection is open (neither state 0 nor
        /// state 2), then closes the socket.
        /// </summary>
        private void ReleaseConnection() {
            lock (base.w) {
                if (this.filter != null) {
                    if (this.connectionState != 0 && this.connectionState != 2) {
                        this.filter.cg();
                    }
                    this.filter = null;
                    this.filterBuffer = null;
                    this.filterDetached = this.ap = false;
                }
                this.CloseSocket();
            }
        }

        /// <summary>
        /// Stops reading and delivery, shuts down receive, waits on owner.cw while a send is
        /// running, shuts down send and closes. Shutdown is skipped for a socket that is still
        /// connecting and not yet connected. Disposed-socket errors are ignored and others go to w.
        /// Positions reset and the state returns to 0.
        /// </summary>
        private void CloseSocket() {
            this.ak = this.acceptData = false;
            if (this.kk != null) {
                if (!this.connecting || this.kk.Connected) {
                    try {
                        this.kk.Shutdown(SocketShutdown.Receive);
                    } catch (ObjectDisposedException) {
                    } catch (Exception ex) {
                        this.w(new ibr30b6(ex));
                    }
                    while (this.sending && this.connectionState != 0 && this.connectionState != 2) {
                        this.owner.cw();
                    }
                    try {
                        this.kk.Shutdown(SocketShutdown.Send);
                    } catch (ObjectDisposedException) {
                    } catch (Exception ex) {
                        this.w(new ibr30b6(ex));
                    }
                }
                try {
                    this.kk.Close();
                } catch (ObjectDisposedException) {
                } catch (Exception ex) {
                    this.w(new ibr30b6(ex));
                }
                this.kk = null;
            }
            this.writePosition = this.readPosition = this.scanPosition = 0;
            this.connectionState = 0;
        }

        internal void a(byte[] data) {
            this.a(data, 0, data.Length);
        }

        /// <summary>
        /// Public send entry point. It requires a socket, uses mode 1 so that y is not called, and
        /// follows the blocking setting.
        /// </summary>
        internal void a(byte[] data, int offset, int count) {
            lock (base.w) {
                if (this.kk == null) {
                    throw new ibr30b6(1117, "Action impossible while not connected.");
                }
            }

            this.b(data, offset, count, 1, this.blocking);
        }

        /// <summary>
        /// Always blocks until all the data is sent. A mode other than 1 makes the send loop report
        /// the sent data through y.
        /// </summary>
        internal void a(byte[] data, int offset, int count, int mode) {
            this.b(data, offset, count, mode, true);
        }

        /// <summary>
        /// Allows one send at a time. readyToSend is taken under the lock, and error 135 is raised
        /// when another send holds it or a would-block wait is unfinished. The data is reported
        /// through owner.a(0, ...) before it goes either to the filter, which sends its output
        /// through be, or straight to the send loop.
        /// </summary>
        internal void b(byte[] data, int offset, int count, int mode, bool block) {
            lock (base.w) {
                if (!this.readyToSend) {
                    throw new ibr30b6(135, "Operation would block.");
                }

                this.readyToSend = false;
            }

            this.owner.a(0, data, offset, count);
            if (this.filter != null) {
                this.filter.cf(data, offset, count, mode);
            } else {
                this.a(data, offset, count, mode, block);
            }
        }

        /// <summary>
        /// Worker queued after a would-block error. It polls for writability in 1 ms steps (Poll
        /// takes microseconds) and stops if the socket is closed or replaced. It then reopens
        /// readyToSend. For a non-blocking sender, which has already received error 135, it calls x
        /// so the subclass learns it can send again.
        /// </summary>
        private void WaitUntilWritable(Object state) {
            PendingWrite pending = (PendingWrite)state;
            Object target = pending.Target;
            lock (base.w) {
                while (!this.readyToSend) {
                    if (this.kk == null || target != this.kk) {
                        return;
                    }
                    try {
                        this.readyToSend = this.kk.Poll(1000, SelectMode.SelectWrite);
                        ibr30f6.a(base.w, 10);
                        if (!pending.Blocking) {
                            this.owner.z(1);
                        }
                    } catch (Exception) {
                    }
                }
                if (target != this.kk) {
                    return;
                }
                this.readyToSend = true;
                if (!pending.Blocking) {
                    this.x();
                }
                ibr30f6.a(base.w);
            }
        }

        /// <summary>
        /// Configures the socket
        /// </summary>
        internal void j() {
            // Applies the stored options to a freshly connected socket. Each failed set reads the
            // socket's actual value back into the field, so the getters reflect the socket. Buffer
            // sizes follow the same skip rule as g and b. Linger is set with a zero timeout, so
            // when lingerEnabled is true, Close discards unsent data and resets the connection.
            this.kk.Blocking = this.blocking;
            try {
                this.kk.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, this.debugOption ? 1 : 0);
            } catch {
                try {
                    this.debugOption = (Int32)this.kk.GetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug) == 1;
                } catch {
                }
            }
            this.f(this.keepAlive);
            try {
                if (!(this.receiveBufferSize <= 2048 || (this.receiveBufferSize == 65536 && ibr30el.a() >= 6))) {
                    this.kk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, this.receiveBufferSize);
                }
            } catch {
                try {
                    this.receiveBufferSize = (Int32)this.kk.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer);
                } catch {
                }
            }
            try {
                if (!(this.sendBufferSize <= 2048 || (this.sendBufferSize == 65536 && ibr30el.a() >= 6))) {
                    this.kk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, this.sendBufferSize);
                }
            } catch {
                try {
                    this.sendBufferSize = (Int32)this.kk.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer);
                } catch {
                }
            }
            LingerOption linger = null;
            try {
                linger = new LingerOption(this.lingerEnabled, 0);
                this.kk.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, linger);
            } catch {
                try {
                    linger = (LingerOption)this.kk.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger);
                    this.lingerEnabled = linger.Enabled;
                } catch {
                }
            }
        }

        /// <summary>
        /// Success path after a connect: calls t with null, then x if the socket is still present,
        /// so the subclass can start sending.
        /// </summary>
        internal void f() {
            if (this.connectMode == 0) {
                ibr30f6.a(base.w);
            }
            this.owner.x(0);
            this.t(null);
            if (this.kk != null) {
                this.x();
            }
        }

        /// <summary>
        /// Failure path after a connect. A synchronous connect stores the error in owner.t only if
        /// nothing is stored there yet. t always receives the error.
        /// </summary>
        internal void a(ibr30b6 error) {
            if (this.connectMode == 0) {
                if (this.owner.t == null) {
                    this.owner.t = error;
                }
            }
            this.t(error);
            ibr30f6.a(base.w);
        }

        /// <summary>
        /// Empty hooks for a subclass. t follows each connect attempt (null on success), u a
        /// disconnect with any stored error, and v each delivered block with whether it ended on a
        /// terminator. w receives non-fatal errors, x signals that sending is possible, and y gets
        /// a sent count with data.
        /// </summary>
        public virtual void t(ibr30b6 A_0) {
        }

        public virtual void u(ibr30b6 A_0) {
        }

        public virtual void v(byte[] A_0, bool A_1) {
        }

        public virtual void w(ibr30b6 A_0) {
        }

        public virtual void x() {
        }

        public virtual void y(int A_0, byte[] A_1) {
        }

        /// <summary>
        /// Send loop. In blocking mode it waits for writability and sends until count reaches 0. In
        /// non-blocking mode it makes one Send and breaks, and bytesSent shows how much went. A
        /// pendingError or a replaced or closed socket aborts the loop. readyToSend is reopened
        /// only on normal completion.
        /// </summary>
        public void a(byte[] data, int offset, int count, int mode, bool block) {
            this.bytesSent = 0;
            try {
                this.sending = true;
                Socket socket = this.kk;
                while (count > 0) {
                    lock (base.w) {
                        while (this.pendingError == null && block && this.kk != null && socket == this.kk && !this.kk.Poll(1000, SelectMode.SelectWrite)) {
                            this.owner.cw();
                        }
                        if (this.pendingError != null) {
                            throw this.pendingError;
                        }
                        if (socket != this.kk || this.kk == null) {
                            throw new ibr30b6(1117, "Action impossible while not connected.");
                        }
                    }
                    try {
                        int sent = this.kk.Send(data, offset, count, SocketFlags.None);
                        this.owner.x(sent);
                        // Mode 1 skips y. For other modes, when sent is below data.Length, y gets
                        // ibr30b3.i(data, offset, sent) instead of data.
                        if (mode != 1) {
                            byte[] sentData = data;
                            if (sent < data.Length) {
                                sentData = ibr30b3.i(data, offset, sent);
                            }
                            this.y(sent, sentData);
                        }
                        this.bytesSent += sent;
                        offset += sent;
                        count -= sent;
                        if (!block) {
                            break;
                        }
                    } catch (Exception ex) {
                        // Any error other than 10035 (WSAEWOULDBLOCK) closes the socket, is
                        // reported through u and is rethrown.
                        if (!(ex is SocketException) || ((SocketException)ex).ErrorCode != 10035) {
                            ibr30b6 error = new ibr30b6(ex);
                            lock (base.w) {
                                this.sending = false;
                                if (this.kk != null && this.kk.Connected) {
                                    this.CloseSocket();
                                    this.u(error);
                                }
                            }
                            throw error;
                        } else {
                            // On would-block, a worker waits for writability. A non-blocking
                            // caller gets error 135 now and hears about writability later through
                            // x. A blocking caller loops on owner.cw until the worker reopens
                            // readyToSend, then takes it again and retries. If owner.cw throws,
                            // pending.Blocking is cleared, so the worker notifies through x
                            // instead.
                            lock (base.w) {
                                PendingWrite pending = new PendingWrite(this.kk, block);
                                ThreadPool.QueueUserWorkItem(this.waitWritableCallback, pending);
                                if (!block) {
                                    throw new ibr30b6(135, "Operation would block.");
                                }

                                while (!this.readyToSend) {
                                    try {
                                        this.owner.cw();
                                    } catch (Exception waitError) {
                                        pending.Blocking = false;
                                        throw waitError;
                                    }
                                }
                                this.readyToSend = false;
                            }
                        }
                    }
                }
                this.readyToSend = true;
            } finally {
                this.sending = false;
            }
        }

        /// <summary>
        /// Called by the filter with decoded bytes. It copies only as much as fits contiguously at
        /// writePosition and returns that count, so the caller must offer the rest again. Delivery
        /// runs at once.
        /// </summary>
        public int bd(byte[] data, int offset, int count) {
            int copied = Math.Min(count, this.v());
            Array.Copy(data, offset, this.receiveBuffer, this.writePosition, copied);
            this.owner.a(1, data, offset, copied);
            this.writePosition = this.a(this.writePosition, copied);
            this.k();
            return copied;
        }

        /// <summary>
        /// Filter output is sent in blocking mode. bytesSent is then replaced by the given
        /// sentCount, which bf later passes to y.
        /// </summary>
        public void be(byte[] data, int offset, int count, int mode, int sentCount) {
            this.a(data, offset, count, mode, true);
            this.bytesSent = sentCount;
        }

        /// <summary>
        /// Passes the stored bytesSent and the given data to y.
        /// </summary>
        public void bf(byte[] data) {
            this.y(this.bytesSent, data);
        }

        public void bg(ibr30b6 A_0) {
        }

        public void bh() {
        }

        /// <summary>
        /// Filter detach. filterDetached lets the next completed receive move bytes from
        /// filterBuffer into receiveBuffer. When closing and closeOnDetach are both set, state 2
        /// makes the next delivery pass drain the buffer and release the connection.
        /// </summary>
        public void bi(bool closing) {
            lock (base.w) {
                this.filterDetached = true;
                this.ap = false;
                this.filter = null;
                ibr30f6.a(base.w);
            }
            if (closing && this.closeOnDetach) {
                this.connectionState = 2;
            }
        }

        public void bj() {
            this.owner.cw();
        }

        /// <summary>
        /// State shared between a waiting sender and WaitUntilWritable. It holds the socket
        /// captured when the wait began, so the worker stops if that socket is replaced, and
        /// whether a sender is still blocked waiting.
        /// </summary>
        private class PendingWrite {
            internal Object Target = null;
            internal bool Blocking = false;

            internal PendingWrite(Object target, bool blocking) {
                this.Target = target;
                this.Blocking = blocking;
            }
        }
    }
}
