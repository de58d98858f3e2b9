/*
 * Moves a helicopter toward a waypoint while isMoving is set, with its engine sound unmuted. Its
 * trigger collects two kinds of pieces by tag, each destroyed on arrival with a pickup sound. Once
 * both kinds have come, it disables its box collider, heads for waypoint 2 and adds one to
 * GameController.cont. Any collider whose tag is listed in tags instead shows gameOver and sets
 * the time scale to 0.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class Helicoptero : MonoBehaviour
{
    public bool isMoving=false;
    public Rigidbody rbEnemy;
    public int nextPos=1;
    private BoxCollider _boxCollider;
    public float velocity;
    public Transform[] objPositions;
    private int pieza1;
    private int pieza2;
    public string pieza1Tag;
    public string pieza2Tag;
    private AudioSource _audioSource;
    public AudioClip[] audio;
    private int audioClip=0;
    public string[] tags;
    public GameObject gameOver;
    
    void Start()
    {
        _audioSource = GetComponent<AudioSource>();
        _boxCollider = GetComponent<BoxCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isMoving){
            _audioSource.mute= false;
             Move();
        }
       
    }
    public void Move()
{
    if(isMoving)
    {
        rbEnemy.MovePosition(Vector3.MoveTowards(rbEnemy.position, objPositions[nextPos].position, velocity * Time.deltaTime));
    }

    // MoveTowards lands exactly on the target once within one step, so the distance reaches 0;
    // nextPos is not advanced, so the helicopter stays at objPositions[nextPos] until something
    // sets isMoving again.
    if (Vector3.Distance(rbEnemy.position, objPositions[nextPos].position) <= 0)
    {
        isMoving=false;
    }
    if(Vector3.Distance(rbEnemy.position, objPositions[nextPos].position) <= 0){
        isMoving = false;
        _audioSource.mute= true;
        _audioSource.loop=false;
    }
}
private void OnTriggerStay(Collider other)
{
    // Held pieces have isPickable false, so a piece counts only after it has been dropped inside
    // the trigger.
    if(other.tag == pieza1Tag && other.GetComponentInParent<PickablePieces>().isPickable)
    {
        pieza1++;
        _audioSource.mute = false;
        _audioSource.clip = audio[1];
        _audioSource.Play();
        other.GetComponentInParent<PickablePieces>().Destroyd();
        // Both counters must be at least one, so whichever kind arrives second starts the
        // departure toward waypoint 2 and adds to the shared count.
        if(pieza1>=1 && pieza2>=1)
        {
            _audioSource.clip = audio[0];
            _audioSource.Play(1);
            _boxCollider.enabled = false;
            isMoving = true;
            nextPos=2;
            GameController.cont++;
        }
    }
    if(other.tag == pieza2Tag && other.GetComponentInParent<PickablePieces>().isPickable)
    {
        pieza2++;
        _audioSource.mute = false;
        _audioSource.clip = audio[1];
        _audioSource.Play();
        other.GetComponentInParent<PickablePieces>().Destroyd();
        if(pieza1>=1 && pieza2>=1)
        {
            _audioSource.clip = audio[0];
            _audioSource.Play(1);
            _boxCollider.enabled = false;
            isMoving = true;
            nextPos=2;
            GameController.cont++;
        }
    }
    for(int i=0; i<tags.Length; i++)
        {
            if (other.tag == tags[i])
            {
                gameOver.SetActive(true);
                Time.timeScale = 0;
                
            }
        }
    
}
/// <summary>
/// Replays the engine clip when anything leaves the trigger while the helicopter is moving.
/// </summary>
public void OnTriggerExit(Collider other)
{
    if(isMoving){
            _audioSource.clip = audio[0];
            _audioSource.Play();
        }
}
}
