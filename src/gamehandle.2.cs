using UnityEngine;
using System.Collections;

public partial class gamehandle:MonoBehaviour {

    IEnumerator  lastlevlfinish()
    {

        // Waits 100 seconds before finding MapCamera's gamehandle and calling levelUpValueSet.
        yield return new WaitForSeconds(100f);

        GameObject lv1 = GameObject.Find("MapCamera");

        gamehandle gl = lv1.GetComponent<gamehandle>();

        gl.levelUpValueSet();

    }

}
