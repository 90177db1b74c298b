/*
 * Base for paged guides that expose a current page and step forward or backward, each step
 * returning a bool.
 */
namespace GameManager.View.Guide
{
    public abstract class GuideProcess
    {
        public abstract GuidePage CurrentPage
        {
            get;
        }

        public abstract bool StepForward();

        public abstract bool StepBackward();
    }
}
