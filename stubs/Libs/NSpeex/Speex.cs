// Stands in for NSpeex's encoder and decoder with a plain 2-bit adaptive delta codec of our own (not Speex).
using System;

namespace NSpeex
{
	public enum BandMode { Narrow }

	// Only named by the library's codebook search; the codec here packs its own bits.
	public class Bits { }

	// 160-sample frames (20 ms at 8 kHz) of 2 bits a sample: 40 bytes a frame, 16 kbit/s. Each sample is coded
	// as the sign and size (half or one and a half steps) of its distance from the running prediction; the step
	// grows by a quarter after a large code and shrinks by a tenth after a small one. Encoder and decoder start each call from rest.
	static class DeltaCodec
	{
		internal const int FrameSize = 160, FrameBytes = FrameSize / 4;
		const int MinStep = 16, MaxStep = 16384;

		struct State { public int prediction, step; }

		static int Decode(ref State s, int code)
		{
			int delta = (code & 1) != 0 ? s.step * 3 / 2 : s.step / 2;
			s.prediction = Math.Clamp(s.prediction + ((code & 2) != 0 ? -delta : delta), short.MinValue, short.MaxValue);
			s.step = Math.Clamp((code & 1) != 0 ? s.step * 5 / 4 : s.step * 9 / 10, MinStep, MaxStep);
			return s.prediction;
		}

		internal static int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset)
		{
			var s = new State { step = MinStep };
			int frames = (inCount + FrameSize - 1) / FrameSize;
			for (int i = 0; i < frames * FrameSize; i++)
			{
				int x = i < inCount ? inData[inOffset + i] : 0;
				int diff = x - s.prediction, code = diff < 0 ? 2 : 0;
				if (Math.Abs(diff) >= s.step) code |= 1;
				Decode(ref s, code);
				int b = outOffset + i / 4, shift = (i % 4) * 2;
				outData[b] = (byte)((outData[b] & ~(3 << shift)) | (code << shift));
			}
			return frames * FrameBytes;
		}

		// Decodes whole frames while they fit in the output.
		internal static int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset)
		{
			var s = new State { step = MinStep };
			int frames = Math.Min(inCount / FrameBytes, (outData.Length - outOffset) / FrameSize);
			for (int i = 0; i < frames * FrameSize; i++)
				outData[outOffset + i] = (short)Decode(ref s, (inData[inOffset + i / 4] >> ((i % 4) * 2)) & 3);
			return frames * FrameSize;
		}
	}

	public class SpeexEncoder
	{
		public SpeexEncoder(BandMode mode) { }

		// Encodes inCount samples (the last frame padded with silence); returns the bytes written.
		public int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset, int outCount)
		{
			int needed = (inCount + DeltaCodec.FrameSize - 1) / DeltaCodec.FrameSize * DeltaCodec.FrameBytes;
			if (needed > outCount) throw new ArgumentException("output buffer too small", nameof(outCount));
			return DeltaCodec.Encode(inData, inOffset, inCount, outData, outOffset);
		}
	}

	public class SpeexDecoder
	{
		public SpeexDecoder(BandMode mode, bool enhanced) { }

		// Decodes inCount bytes; returns the samples written. A lost frame comes out as one frame of silence.
		public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lostFrame)
		{
			if (!lostFrame) return DeltaCodec.Decode(inData, inOffset, inCount, outData, outOffset);
			Array.Clear(outData, outOffset, DeltaCodec.FrameSize);
			return DeltaCodec.FrameSize;
		}
	}
}
