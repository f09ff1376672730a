// The UI animations: a button with KingBtnAnim punches its scale when clicked and calls the
// start and end callbacks at the animation's start and end.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UIAnimationTests
{
    [Fact]
    public void ClickedButtonPunchesAndCallsBackAtStartAndEnd()
    {
        StandIn.Reset();
        KingBtnAnim anim = null;
        StandIn.RegisterScene("UI", () =>
        {
            var canvas = new GameObject("Canvas").AddComponent<Canvas>();
            var btn = new GameObject("btnOk");
            btn.transform.SetParent(canvas.transform, false);
            btn.AddComponent<Button>();
            anim = btn.AddComponent<KingBtnAnim>();
        });
        StandIn.Start("UI");
        StandIn.Step();
        int started = 0, ended = 0;
        anim.SetButton(() => started++, () => ended++);

        ConsolePlayer.Execute("click btnOk");
        StandIn.Run(0.1f);
        // Mid-punch the scale swings away from 1 (a 0.3 s punch of 0.1 by default).
        Assert.NotEqual(1f, anim.transform.localScale.x);
        Assert.Equal(1, started);
        Assert.Equal(0, ended);

        StandIn.Run(1);
        Assert.True(anim.transform.localScale == Vector3.one);
        Assert.Equal(1, ended);
    }
}
