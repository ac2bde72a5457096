namespace Hcl.Actor
{
    /// <summary>A parameter actor whose change step (OnModify) is a dialog of its own.</summary>
    public class HclDlgActor : HclParamActor
    {
    }
}
