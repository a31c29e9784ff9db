/*
 * Execution contract for an action: the host assigns a callback, and Execute runs a tagline and
 * returns a StepResult, with the error code and text reported through out parameters.
 */
using AutoMate.Interpreter.API;

namespace AutoMate.ActionPlugin
{
    public interface IActionRuntime
    {
        IActionRuntimeCallback pCallback { get; set; }

        // Function
        StepResult Execute(string strTagline, out int iErrorCode, out string strErrorText);

        void Abort();

        void Reset();

        void Pause();

        void Resume();

        void CleanUp(string ActionName);

        string GetLoopActions();

        string GetIfActions();

        void Initialize(string ActionName);
    }
}
