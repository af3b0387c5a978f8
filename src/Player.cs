using UnityEngine;

public class Player : MonoBehaviour
{
    private Vector3 moveDirection = Vector3.zero;
    public float gravity = 20.0f;//Intensité de la gravité
    public float jumpForce = 10;
    public float speed = 10.0F;
    public float turnSpeed = 20f;
    public KIMGame Kim;
    private CharacterController controller;
    /// <summary>
    /// Static, so every Player shares it, and each Player's Start sets it back to true.
    /// </summary>
    public static bool CanMove;

    void Start()
    {
        CanMove = true;
        controller = GetComponent<CharacterController>(); //Initialise les composant du joueurs
    }

    void Update()
    {
        // Stays zero while movement is blocked or a menu is open. Jumping and gravity below still
        // run.
        float input = 0;

        if (CanMove)
        {
            if (InterfaceManager.Instance.OpenMenu == null)
            {
                // Holding both arrows cancels out to no movement.
                if (Input.GetKey(KeyCode.UpArrow))
                {
                    input++;
                }
                if (Input.GetKey(KeyCode.DownArrow))
                {
                    input--;
                }

                if (Input.GetKey(KeyCode.RightArrow))
                {
                    // Scaled by deltaTime, so turnSpeed 20 turns 20 degrees per second while the
                    // key is held.
                    transform.Rotate(new Vector3(0, turnSpeed, 0) * Time.deltaTime);
                }
                if (Input.GetKey(KeyCode.LeftArrow))
                {
                    transform.Rotate(new Vector3(0, -turnSpeed, 0) * Time.deltaTime);
                }
            }
            
        }

        // The vertical speed is kept from frame to frame while in the air, so jumps and falls last.
        moveDirection = transform.rotation * Vector3.forward * speed * input + (controller.isGrounded ? Vector3.zero : Vector3.up * moveDirection.y);

        if (Input.GetButton("Jump") && controller.isGrounded) //S'i on appuye sur espace et que on est au sol
        {
            moveDirection.y = jumpForce; //Applique la force du saut
        }

        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// Key triggers need a Key component with its Zone set. Zone triggers need a ZoneControler;
    /// otherwise the lookups throw.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Key")
        {
            InterfaceManager.Instance.StartChallenge(other.GetComponent<Key>().Zone.challenge, true);
        }
        else if (other.tag == "Zone")
        {
            GameManager.Instance.ChangeZone(other.GetComponent<ZoneControler>());
        }
    }
}
