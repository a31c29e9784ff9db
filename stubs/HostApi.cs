// A stand-in for the host's API: the interpreter that loads action plug-ins and hands them its
// callbacks can't be had here. It declares only the types that the library names, with no members,
// since nothing in the project calls any; the real host's API replaces this assembly.

namespace AutoMate.Interpreter.API
{
    /// <summary>
    /// The host's callback handed to <c>IActionInfo.UpgradeAML</c> while legacy AML is upgraded.
    /// </summary>
    public interface IActionUpgradeCallback
    {
    }

    /// <summary>
    /// The host's callback that a running action is given through <c>IActionRuntime.pCallback</c>.
    /// </summary>
    public interface IActionRuntimeCallback
    {
    }

    /// <summary>
    /// The outcome of one step, returned by <c>IActionRuntime.Execute</c>.
    /// </summary>
    public enum StepResult
    {
    }
}
