using UnityEngine;
using Xunit;

public class KitTests : EngineTest
{
    [Fact]
    public void HelpersFindADirectChildByTagAndTheNearestTaggedParent()
    {
        GameObject top = Make("Finish");
        GameObject middle = Make("Finish");
        GameObject child = Make("Respawn");
        child.name = "Arm";
        middle.transform.parent = top.transform;
        child.transform.parent = middle.transform;

        Assert.Same(child, SC_Helper.FindChildWithTag(middle, "Respawn"));
        Assert.Null(SC_Helper.FindChildWithTag(top, "Respawn"));
        Assert.Same(middle, SC_Helper.FindParentWithTag(child, "Finish"));
        Assert.Null(SC_Helper.FindParentWithTag(top, "Finish"));
    }
}
