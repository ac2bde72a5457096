namespace Hcl.Actor.Function
{
    /// <summary>
    /// The formula bar's function button: the engine's function dialog.
    /// </summary>
    class FunctionDlgActor : HclFrameActor
    {
    }

    /// <summary>
    /// A recent function picked in the formula bar: the function dialog for the keyword in
    /// HCC_PROP_FUNCTION_KEYWORD.
    /// </summary>
    class FunctionAlwaysActor : HclFrameActor
    {
    }
}
