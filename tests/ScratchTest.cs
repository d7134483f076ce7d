using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchTest : GameTest
{
    readonly ITestOutputHelper o;
    public ScratchTest(ITestOutputHelper o) { this.o = o; }

    object F(object obj, string name) { return obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(obj); }

    void Dump(string tag)
    {
        GameObject p = GameObject.Find("PlayerPfb(Clone)");
        if (p == null) { o.WriteLine(tag + " no player"); return; }
        PlayerScript ps = p.GetComponent<PlayerScript>();
        Rigidbody rb = p.GetComponent<Rigidbody>();
        o.WriteLine($"{tag} t={Time.time:F2} pos={p.transform.position} eul={p.transform.eulerAngles} spd={ps.Speed:F2} gr={ps.Grounded} vel={rb.velocity} kin={rb.isKinematic} model={ps.Model.localEulerAngles} act={ps.Model.gameObject.activeSelf} state={ps.Model.GetComponent<Animator>().CurrentState} slid={F(ps,"Sliding")} vert={F(ps,"VertPoint")} lock={F(ps,"LockForMove")}");
    }

    [Fact]
    public void Ride()
    {
        string script = File.Exists("/tmp/ride.txt") ? File.ReadAllText("/tmp/ride.txt") : "";
        foreach (string line in script.Split('\n'))
        {
            if (line.StartsWith("#")) { Dump(line); continue; }
            string r = Run(line);
            if (r.Length > 0) o.WriteLine(r);
        }
    }
}
