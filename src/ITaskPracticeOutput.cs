/// <summary>
/// Practice output that reports whether the practice was failed.
/// </summary>
public interface ITaskPracticeOutput
{
    bool FailedPractice();
}
