/*
 * Lays skid marks and toggles smoke for the WheelCollider on this object. Each frame Update reads
 * the ground contact and compares the absolute sideways slip with skidAt. At or above it, the skid
 * sound and both smoke objects turn on and SkidMesh adds one quad. Below it, they turn off and
 * skidding resets, so the next skid starts a fresh strip. SkidMesh chains quads by starting each
 * new one from the two far corners that the previous quad stored in lastPos, and each mark gets a
 * destroytimeskid component.
 */
using UnityEngine;
using UnityEngine.UI;

public class cskid : MonoBehaviour
{
	public float currentFrictionValue ;
	/// <summary>
	/// 0 means no strip is in progress; 1 means lastPos holds the trailing edge of the previous
	/// quad.
	/// </summary>
	int skidding;
	public Material skidMaterial;

	public GameObject smokeleft;
	public GameObject smokeright;

	public float skidAt = 1.5f;
	public float markWidth = 0.2f;
	Vector3[] lastPos = new Vector3[2];
	/// <summary>
	/// Two triangles, 0-1-2 and 2-3-0, that together cover the four vertices as one quad.
	/// </summary>
	int[] triangles = new int[6] {0, 1, 2, 2, 3, 0};


	WheelHit hit;

	void Update ()
	{
		transform.GetComponent<WheelCollider>().GetGroundHit(out hit);

		currentFrictionValue = Mathf.Abs(hit.sidewaysSlip);
		BGSound bgSound = GameObject.Find ("ForSound").GetComponent<BGSound> ();
		if(skidAt <= currentFrictionValue)
		{

			bgSound.SkidOn ();
			smokeleft.SetActive (true);
			smokeright.SetActive (true);
			SkidMesh ();
		}
		else
		{
			bgSound.SkidOFF ();
			smokeleft.SetActive (false);
			smokeright.SetActive (false);
			skidding = 0;
		}

	}

	void SkidMesh()
	{
		WheelHit wheel;
		transform.GetComponent<WheelCollider>().GetGroundHit(out wheel);
		//Drawing Mesh
		GameObject mark = new GameObject("Mark");
		MeshFilter mf = mark.AddComponent<MeshFilter>();
		mark.AddComponent<MeshRenderer>();

		Mesh m =new Mesh();
		Vector3[] vertices = new Vector3[4];
		//One
		if(skidding == 0)
		{
			// Corners lie markWidth to either side along the wheel's local x and 0.01 above the
			// contact point. On the first skid frame, vertices 1 and 2 coincide, as do 0 and 3, so
			// this quad has no area and only seeds lastPos.
			vertices[0] = wheel.point + Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z)  * new Vector3(markWidth, 0.01f, 0);
			vertices[1] = wheel.point + Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z) * new Vector3(-markWidth, 0.01f, 0);
			vertices[2] = wheel.point + Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z) * new Vector3(-markWidth, 0.01f, 0);
			vertices[3] = wheel.point + Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z) * new Vector3(markWidth, 0.01f, 0);
			lastPos[0] = vertices[2];
			lastPos[1] = vertices[3];
			skidding = 1;
		}
		else
		{
			// Crossed so that the new quad's near edge reuses the previous far edge with the same
			// winding: the previous vertex 3 becomes 0 and the previous vertex 2 becomes 1.
			vertices[1] = lastPos[0];
			vertices[0] = lastPos[1];
			vertices[2] = wheel.point + Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z) * new Vector3(-markWidth, 0.01f, 0);
			vertices[3] = wheel.point + Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z) * new Vector3(markWidth, 0.01f, 0);
			lastPos[0] = vertices[2];
			lastPos[1] = vertices[3];
		}

		m.vertices = vertices;
		m.triangles = triangles;
		m.RecalculateNormals ();
		
		Vector2[] uvs = new Vector2[4];
		// u runs across the width of the mark and v from its trailing edge to its leading edge.
		uvs[0] = new Vector2(1, 0);
		uvs[1] = new Vector2(0, 0);
		uvs[2] = new Vector2(0, 1);
		uvs[3] = new Vector2(1, 1);
		
		m.uv = uvs;
		mf.mesh = m ;
		mark.GetComponent<Renderer>().material= skidMaterial;
		mark.AddComponent<destroytimeskid>();
	}
	
}
