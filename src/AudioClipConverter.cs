/*
 * Converts Unity audio to and from a length-prefixed narrowband Speex payload. Float samples are
 * scaled to 16-bit shorts, encoded, and prefixed with a 4-byte encoded size. Decoding reads that
 * prefix, decodes, rescales to floats and fills a new AudioClip. One static encoder and one static
 * decoder serve every call, so all calls go through the same codec instances. Trim and getTime are
 * separate helpers that cut samples from a clip and estimate a payload's duration in seconds.
 */
using NSpeex;
using System;
using UnityEngine;

public class AudioClipConverter
{
    static SpeexEncoder speexEnc = new SpeexEncoder(BandMode.Narrow);
    static SpeexDecoder speexDec = new SpeexDecoder(BandMode.Narrow, true);

    /// <summary>
    /// Copies the clip's samples from offset 0 into a float array of clip.samples length, then
    /// hands them to the float overload.
    /// </summary>
    public static byte[] AudioClipToBytes(AudioClip clip)
    {
        float[] data = new float[clip.samples];
        clip.GetData(data, 0);
        return AudioClipToBytes(data);
    }

    public static byte[] AudioClipToBytes(float[] data)
    {
        short[] convertedData = new short[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            // Scales the [-1, 1] range to the short range and clamps overshoot. For example, 0.5
            // becomes 16383, and 1.2 becomes 39320, which is clamped to 32767.
            convertedData[i] = (short)Mathf.Clamp((int)(data[i] * 32767), short.MinValue, short.MaxValue);
        }

        // The output buffer is the sample count plus 4 header bytes, so the encoder is given
        // data.Length bytes of room for its output.
        byte[] bytes = new byte[data.Length + 4];
        int size = speexEnc.Encode(convertedData, 0, convertedData.Length, bytes, 4, bytes.Length - 4);
        // BitConverter uses the machine's byte order, so the 4-byte size prefix is in platform
        // endianness; Decompress reads it back with the matching BitConverter call.
        byte[] sizebt = BitConverter.GetBytes(size);
        for (int i = 0; i < 4; i++)
        {
            bytes[i] = sizebt[i];
        }
        // Shrinks the result to the header plus the encoded bytes only. For example, an encoded
        // size of 120 gives a 124-byte array.
        byte[] newBytes = new byte[size + 4];
        Array.Copy(bytes, 0, newBytes, 0, size + 4);
        return newBytes;
    }

    /// <summary>
    /// With the default length of -1, the clip's sample count comes from the decoded data divided
    /// by channels. Otherwise it is frequency*length/channels, e.g. 8000 Hz, 2.5 s and 1 channel
    /// give 20000 samples.
    /// </summary>
    public static AudioClip BytesToAudioClip(byte[] data, float length = -1, int channels = 1, int frequency = 8000, bool threedimensional = false, float gain = 1)
    {
        float[] floatData = Decompress(data, channels, frequency);
        AudioClip audioClip;
        if (length == -1)
        {
            audioClip = AudioClip.Create("clip", floatData.Length / channels, channels, frequency, threedimensional, false);
        }
        else
        {
            audioClip = AudioClip.Create("clip", (int)(frequency * length / channels), channels, frequency, threedimensional, false);
        }
        audioClip.SetData(floatData, 0);
        return audioClip;
    }

    static float[] Decompress(byte[] data, int channels, int frequency)
    {
        // The decode buffer holds ten seconds of samples per channel at the given frequency, e.g.
        // 1*10*8000 = 80000 shorts.
        short[] deBytes = new short[channels * 10 * frequency];

        byte[] sizebt = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            sizebt[i] = data[i];
        }
        int size = BitConverter.ToInt32(sizebt, 0);

        // Decodes exactly size bytes that follow the 4-byte header; decSize is the number of
        // shorts produced and sets the output length.
        int decSize = speexDec.Decode(data, 4, size, deBytes, 0, false);

        float[] floatData = new float[decSize];
        for (int i = 0; i < decSize; i++)
        {
            // Reverses the encode scaling, so 16383 maps back to about 0.5.
            floatData[i] = deBytes[i] / 32767f;
        }
        return floatData;
    }

    public static float[] Trim(AudioClip audioClip, float costTime) 
    {
        // Rounds the requested time up to whole seconds, e.g. 2.3 becomes 3.
        int mCost = Mathf.CeilToInt(costTime);
        if (mCost > 0)
        {
            // Samples per second, derived from the clip's sample count and its length in seconds.
            float mSamper = audioClip.samples / audioClip.length;
            float[] meData = new float[audioClip.samples];
            audioClip.GetData(meData, 0);
            // The number of samples kept from the start of the clip, e.g. 8000 samples/s × 3 s =
            // 24000. Array.Copy throws if this exceeds the samples read.
            int trimSize = Mathf.CeilToInt(mSamper * mCost);
            float[] newData = new float[trimSize];
            Array.Copy(meData, newData, trimSize);
            return newData;
        }
        // Returns null when costTime rounds up to zero or less.
        return null;
    }

    public static int getTime(byte[] datas, int frequency = 8000)
    {
        int time = 0;
        // Duration estimate: bytes after the 4-byte header times 4, divided by frequency and
        // rounded to the nearest second. For example, 4004 bytes give 16000, which is exactly 2 s;
        // 5004 bytes give 20000, which is 2 s with a 4000 remainder of at least half, so 3.
        int num = (datas.Length - 4) * 4; 
        int num2 = num / frequency;
        int num3;
        if (num % frequency >= frequency / 2)
            num3 = 1;
        else
            num3 = 0;
        time = num2 + num3;
        return time;
    }
}
