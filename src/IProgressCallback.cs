/*
 * Progress-reporting contract: callers Begin with an optional range, step or increment, poll
 * IsAborting to stop early, then call End.
 */
namespace DallaTor
{
    public interface IProgressCallback
    {
        void Begin(int minimum, int maximum);
        void Begin();
        void SetRange(int minimum, int maximum);
        void SetText(string text);
        void StepTo(int val);
        void Increment(int val);
        bool IsAborting { get; }
        void End();
    }
}
