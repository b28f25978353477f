namespace NSpeex {
	/// <summary>
	/// Abstract codebook search class
	/// </summary>
	abstract class CodebookSearch {

		/// <summary> 
		/// Perform the quantification
		/// </summary>
	    public abstract void Quantify(float[] target, float[] ak, float[] awk1, float[] awk2, int p, int nsf, float[] exc, int es, float[] r, Bits bits, int complexity);
		/// <summary>
		/// Decoding counterpart of Quantify, taking the same exc, es, nsf and bits.
		/// </summary>
		public abstract void Unquantify(float[] exc, int es, int nsf, Bits bits);
	}
}
