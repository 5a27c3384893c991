// Stand-in for Microsoft SQL Server: TDS packet framing (MS-TDS 2.2.3): reading client messages, writing server token streams in packets.
using System.Buffers.Binary;
using System.Text;
namespace SqlServerStub;

sealed class TdsMessage { public byte Type, Status; public byte[] Data; }

static class TdsPackets
{
    /// <summary>Reads one whole message (all packets up to EOM); null at end of stream.</summary>
    public static TdsMessage Read(Stream s)
    {
        var hdr = new byte[8]; var body = new MemoryStream(); TdsMessage m = null;
        while (true)
        {
            if (!Fill(s, hdr, 8)) return null;
            int len = BinaryPrimitives.ReadUInt16BigEndian(hdr.AsSpan(2));
            if (len < 8) throw new IOException("bad TDS packet length");
            var p = new byte[len - 8];
            if (!Fill(s, p, p.Length)) return null;
            m ??= new TdsMessage { Type = hdr[0], Status = hdr[1] };
            body.Write(p);
            if ((hdr[1] & 1) != 0) { m.Data = body.ToArray(); return m; }
        }
    }
    static bool Fill(Stream s, byte[] b, int n)
    {
        for (int o = 0; o < n;) { int r = s.Read(b, o, n - o); if (r <= 0) return false; o += r; }
        return true;
    }
}

/// <summary>Token stream writer: buffers tokens and sends full packets as the buffer grows (Pump), the last one with EOM (End).</summary>
sealed class TdsOut
{
    readonly Stream net; byte[] buf = new byte[8192]; int n; byte packetId = 1;
    public int PacketSize = 4096;
    public TdsOut(Stream net) { this.net = new BufferedStream(net, 1 << 16); }
    public int Length => n;
    void Room(int k) { if (n + k > buf.Length) Array.Resize(ref buf, Math.Max(buf.Length * 2, n + k)); }
    public void U8(int v) { Room(1); buf[n++] = (byte)v; }
    public void U16(int v) { Room(2); BinaryPrimitives.WriteUInt16LittleEndian(buf.AsSpan(n), (ushort)v); n += 2; }
    public void I32(int v) { Room(4); BinaryPrimitives.WriteInt32LittleEndian(buf.AsSpan(n), v); n += 4; }
    public void I64(long v) { Room(8); BinaryPrimitives.WriteInt64LittleEndian(buf.AsSpan(n), v); n += 8; }
    public void Bytes(ReadOnlySpan<byte> b) { Room(b.Length); b.CopyTo(buf.AsSpan(n)); n += b.Length; }
    public void Str(string s) { int k = s.Length * 2; Room(k); Encoding.Unicode.GetBytes(s, buf.AsSpan(n)); n += k; }
    public void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; U8(s.Length); Str(s); }
    public void USVarChar(string s) { s ??= ""; if (s.Length > 65535) s = s[..65535]; U16(s.Length); Str(s); }
    /// <summary>Reserves a USHORT length; Patch fills it with the byte count written since.</summary>
    public int Mark() { U16(0); return n; }
    public void Patch(int mark) => BinaryPrimitives.WriteUInt16LittleEndian(buf.AsSpan(mark - 2), (ushort)(n - mark));

    public void Pump(byte type = 4) { int pay = PacketSize - 8, o = 0; while (n - o > pay) { Send(type, o, pay, false); o += pay; } Shift(o); }
    public void End(byte type = 4)
    {
        int pay = PacketSize - 8, o = 0;
        while (n - o > pay) { Send(type, o, pay, false); o += pay; }
        Send(type, o, n - o, true); n = 0; net.Flush();
    }
    void Shift(int o) { if (o == 0) return; Buffer.BlockCopy(buf, o, buf, 0, n - o); n -= o; }
    void Send(byte type, int o, int len, bool eom)
    {
        var h = new byte[8];
        h[0] = type; h[1] = (byte)(eom ? 1 : 0);
        BinaryPrimitives.WriteUInt16BigEndian(h.AsSpan(2), (ushort)(len + 8));
        // Every connection gets the fixed SPID 51 here, whereas SQL Server puts the session's own
        // process id in these two bytes.
        BinaryPrimitives.WriteUInt16BigEndian(h.AsSpan(4), 51);
        h[6] = packetId++;
        net.Write(h); net.Write(buf, o, len);
    }
}

/// <summary>Little-endian reader over a request payload.</summary>
sealed class TdsIn
{
    public readonly byte[] D; public int P;
    public TdsIn(byte[] d, int p = 0) { D = d; P = p; }
    public bool More => P < D.Length;
    public byte U8() => D[P++];
    public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(D.AsSpan(P)); P += 2; return v; }
    public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(D.AsSpan(P)); P += 4; return v; }
    public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(D.AsSpan(P)); P += 8; return v; }
    public byte[] Take(int k) { var b = D.AsSpan(P, k).ToArray(); P += k; return b; }
    public string Str(int chars) { var s = Encoding.Unicode.GetString(D, P, chars * 2); P += chars * 2; return s; }
    public string BVarChar() => Str(U8());
    /// <summary>Skips ALL_HEADERS (TDS 7.2+) and returns the transaction descriptor it holds, or 0.</summary>
    public long SkipAllHeaders()
    {
        int start = P, total = I32(); long tx = 0;
        while (P < start + total) { int hl = I32(), ht = U16(); if (ht == 2) tx = BinaryPrimitives.ReadInt64LittleEndian(D.AsSpan(P)); P += hl - 6; }
        P = start + total; return tx;
    }
}
