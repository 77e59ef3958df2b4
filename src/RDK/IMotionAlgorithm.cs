/*
 * What the random-dot kinematogram runs on: the dots, the motion algorithm that moves them each
 * frame, and how the spread of directions around the signal direction is drawn.
 */
namespace RDK
{
    /// <summary>
    /// Places the dots when a stimulus starts, then moves them one frame at a time.
    /// </summary>
    public interface IMotionAlgorithm
    {
        void InitializeDots(DotData[] dots, RdkContext ctx);

        void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx);
    }

    /// <summary>
    /// One dot: its position in pixels from the aperture's centre, its own unit direction, its age
    /// in updates and the group the algorithm puts it in (signal or noise, or its interleave group).
    /// </summary>
    public struct DotData
    {
        public float X, Y, Z;
        public float DirX, DirY, DirZ;
        public int Age;
        public int SequenceGroup;
    }

    /// <summary>
    /// How the directions within a range around the signal direction are drawn.
    /// </summary>
    public enum DirectionRangeDistribution
    {
        Uniform
    }
}
