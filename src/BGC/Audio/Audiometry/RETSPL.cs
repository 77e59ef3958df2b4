namespace BGC.Audio.Audiometry
{
    /// <summary>
    /// The reference equivalent threshold sound pressure levels of a model of headphones, by
    /// which a calibration made on them is known.
    /// </summary>
    public class RETSPL
    {
        public RETSPL(string transducer) => Transducer = transducer;

        public string Transducer { get; }
    }

    public static class RETSPLManager
    {
        public static RETSPL GetRETSPL(string transducer) => new RETSPL(transducer);
    }
}
