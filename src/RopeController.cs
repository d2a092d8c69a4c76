/*
 * Builds a physics rope of NodesNumber jointed nodes running from RopeStart to RopeAnchor and
 * colours the nodes by height. Start chains each node to the previous one, ties the first node to
 * RopeStart and the last to RopeAnchor. Each frame, Update teleports RopeStart to an offset from
 * the player, moves the anchor onto the player and refreshes the colour gradient.
 */
using UnityEngine;

public class RopeController : MonoBehaviour
{
    public GameObject[] nodes;
    public GameObject NodePrefab;

    public GameObject RopeContainer;
    public GameObject RopeStart;

    public GameObject ThePlayer;

    public float XDistance;
    public float YDistance;
    public float GravityShift;
    public int NodesNumber = 256;

    public Vector2 SubmarineAttachPointOffset;

    public Color ColorA;
    public Color ColorB;

    public GameObject FadeStart;
    public float FadeDistance;
    public float FadeStep;

    public GameObject RopeAnchor;
    private Rigidbody2D AnchorRigidBody;

    void Start()
    {
        // The player must be found before InitAnchor runs, because the anchor is placed at the
        // player's position.
        ThePlayer = GameObject.Find("The Player (Submarine)");

        InitAnchor();

        FadeDistance = Mathf.Abs(FadeStart.transform.position.y);


        nodes = new GameObject[NodesNumber];

        for (int i = 0; i < NodesNumber; i++)
        {
            nodes[i] = Instantiate(NodePrefab);

            if (i != 0)
            {
                // Every node after the first has its gravity scale lowered by GravityShift and is
                // bound to its predecessor by spring, distance and fixed joints.
                nodes[i].transform.GetComponent<Rigidbody2D>().gravityScale -= GravityShift;

                nodes[i].transform.GetComponent<SpringJoint2D>().connectedBody = nodes[i - 1].transform.GetComponent<Rigidbody2D>();
                nodes[i].transform.GetComponent<DistanceJoint2D>().connectedBody = nodes[i - 1].transform.GetComponent<Rigidbody2D>();
                nodes[i].transform.GetComponent<FixedJoint2D>().connectedBody = nodes[i - 1].transform.GetComponent<Rigidbody2D>();
            }
            else
            {
                // The first node hangs from RopeStart through fixed and distance joints with
                // zeroed anchors, and its spring stays off.
                nodes[i].transform.GetComponent<SpringJoint2D>().enabled = false;

                nodes[i].transform.GetComponent<FixedJoint2D>().anchor = new Vector2(0f, 0f);
                nodes[i].transform.GetComponent<FixedJoint2D>().connectedAnchor = new Vector2(0f, 0f);
                nodes[i].transform.GetComponent<FixedJoint2D>().autoConfigureConnectedAnchor = false;

                nodes[i].transform.GetComponent<FixedJoint2D>().connectedBody = RopeStart.GetComponent<Rigidbody2D>();
                nodes[i].transform.GetComponent<FixedJoint2D>().enabled = true;

                nodes[i].transform.GetComponent<DistanceJoint2D>().connectedBody = RopeStart.GetComponent<Rigidbody2D>();
                nodes[i].transform.GetComponent<DistanceJoint2D>().enabled = true;
            }
        }

        // NodesNumber must be at least 1; with exactly 1 node, this replaces the first node's
        // fixed joint to RopeStart.
        GameObject LastNode = nodes[NodesNumber - 1];

        FixedJoint2D fj = LastNode.transform.GetComponent<FixedJoint2D>();
        fj.anchor = SubmarineAttachPointOffset;
        fj.connectedBody = RopeAnchor.transform.GetComponent<Rigidbody2D>();
        fj.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        MoveRopeStart();
        DoGradient();
        MoveAnchor();
        
    }

    private void MoveRopeStart()
    {
        Vector3 Playerpos = ThePlayer.transform.position;
        Vector2 targetposition = new Vector3(ThePlayer.transform.position.x + XDistance, Playerpos.y + YDistance);

        // Setting Rigidbody2D.position moves the body instantly, whereas MoveAnchor uses
        // MovePosition, which moves it during the physics step.
        RopeStart.transform.GetComponent<Rigidbody2D>().position = targetposition;
    }

    private void InitAnchor()
    {
        AnchorRigidBody = RopeAnchor.GetComponent<Rigidbody2D>();
        MoveAnchor();
    }

    private void MoveAnchor()
    {
        Vector2 target = new Vector2(ThePlayer.transform.position.x, ThePlayer.transform.position.y);
        AnchorRigidBody.MovePosition(target);
    }

    private void DoGradient()
    {
        for (int i = 0; i < nodes.Length; i++)
        {
            // The blend factor is FadeStep divided by the node's vertical distance from FadeStart,
            // clamped by Color.Lerp. With FadeStep = 2, a node 8 units away is a quarter of the
            // way to ColorB, and any node within 2 units is fully ColorB.
            nodes[i].GetComponent<SpriteRenderer>().color = Color.Lerp(ColorA, ColorB,1f / (Mathf.Abs(nodes[i].transform.position.y - FadeStart.transform.position.y)/FadeStep));
        }
    }
}
