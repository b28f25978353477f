using System.Collections.Generic;

/// <summary>
/// Thread-safe pool of byte arrays in size classes minSize, minSize*2, ... (levels classes).
/// Alloc returns an array of the smallest class that holds size, so it may be longer than asked
/// for; a size above the largest class gets an exact, unpooled array. Free keeps an array only if
/// its length is a class size and that class holds fewer than maxFree arrays; anything else
/// (foreign, empty or oversized arrays) is left to the GC.
/// </summary>
public class NetCacheAlloctor {
    private int m_minSize;
    private int m_maxFree;
    private Stack<byte[]>[] m_free;

    /// <summary>
    /// Init(512, 32, 32, 10): classes 512 B .. 256 KB, 32 arrays of the smallest class made up
    /// front, at most 32 free arrays kept per class.
    /// </summary>
    public void Init(int minSize, int initCount, int maxFree, int levels) {
        lock (this) {
            m_minSize = minSize;
            m_maxFree = maxFree;
            m_free = new Stack<byte[]>[levels];
            for (int i = 0; i < levels; ++i) {
                m_free[i] = new Stack<byte[]>();
            }
            for (int j = 0; j < initCount; ++j) {
                m_free[0].Push(new byte[minSize]);
            }
        }
    }

    public byte[] Alloc(int size) {
        int level = _Level(size);
        if (level < 0) {
            return new byte[size];
        }
        lock (this) {
            if (m_free[level].Count > 0) {
                return m_free[level].Pop();
            }
        }
        return new byte[m_minSize << level];
    }

    public void Free(byte[] buf) {
        if (buf == null) {
            return;
        }
        int level = _Level(buf.Length);
        if (level < 0 || buf.Length != (m_minSize << level)) {
            return;
        }
        lock (this) {
            if (m_free[level].Count < m_maxFree) {
                m_free[level].Push(buf);
            }
        }
    }

    /// <summary>
    /// Index of the smallest class that holds size, or -1 when no class does.
    /// </summary>
    private int _Level(int size) {
        for (int i = 0; i < m_free.Length; ++i) {
            if (size <= (m_minSize << i)) {
                return i;
            }
        }
        return -1;
    }
}
