/*
 * Moves the player car and plays its engine sounds. Each frame, Update adjusts carSpeedUp from
 * GameManager's brake and acceleration flags and eases it back to the baseline carSpeedUp2 when
 * neither is set. Then, while merge is true, it moves the car sideways by carSpeedUp for each move
 * flag and forward by the same amount. The move flags come from GameManager's input methods or, in
 * tilt mode, from AccelereometerMove. Hitting an enemy car ends the game through UIManager, and
 * any other collision clears steering.
 */
using System.Collections;
using UnityEngine;

public class CarController : MonoBehaviour
{
    AudioSource carAudioNormal;
    AudioSource carAudioBoost;
    AudioSource carAudioBrakePower;

    public static CarController instance;
    public float carSpeed;
    /// <summary>
    /// Added to the position once per frame, not scaled by time; carSpeedUp2 keeps its starting
    /// value as the baseline.
    /// </summary>
    public float carSpeedUp;
    public float carSpeedUp2;
    public float vitezaMax;
    public Vector2 position;
    /// <summary>
    /// The sideways position is clamped to between -maxPosition and maxPosition.
    /// </summary>
    public float maxPosition;
    public int trigger;
    public Color color;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {

        // The engine sounds are taken by index: 0 is normal, 1 is boost and 2 is brake, so the
        // order of the AudioSources on the object matters.
        carAudioNormal = GetComponents<AudioSource>()[0];
        carAudioNormal.volume = 0.05f;
        carAudioBoost = GetComponents<AudioSource>()[1];
        carAudioBrakePower = GetComponents<AudioSource>()[2];
        carAudioNormal.Play();
        carSpeedUp2 = carSpeedUp;
        color = gameObject.GetComponent<Renderer>().material.color;
        transform.rotation = Quaternion.Euler(0, 0, 180);
        position = transform.position;
        // A stored Volume of 1 means muted (MenuScript toggles it), so all audio is paused.
        if (PlayerPrefs.GetInt("Volume") == 1)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }
    }
    void Update()
    {
        if (GameManager.instance.brake)
        {
            // Braking removes 1 per second and snaps the speed to exactly 0 once it is at or below
            // 0.005.
            if (carSpeedUp <= 0.005)
            {
                carSpeedUp = 0;
            }
            else
            {
                carSpeedUp -= 1f * Time.deltaTime;
            }
        }
        else if (GameManager.instance.acceleration)
        {
            // Both steps can apply in the same frame: below the baseline the speed gains 0.4 plus
            // 0.2 per second, so a 0.02 s frame adds 0.012. At or above vitezaMax, each frame
            // starts an AsteaptaAC coroutine instead of the 0.2 step.
            if (carSpeedUp <= carSpeedUp2)
            {
                carSpeedUp += 0.4f * Time.deltaTime;
            }
            if (carSpeedUp >= vitezaMax)
            {
                StartCoroutine(AsteaptaAC(0.5f));
            }
            else
            {
                carSpeedUp += 0.2f * Time.deltaTime;
            }
        }
        else if ((GameManager.instance.acceleration == false) && (GameManager.instance.brake == false) && (GameManager.instance.merge == true))
        {
            // With no pedal held, the speed drifts toward the baseline at 0.02 per second and
            // snaps to it once within 0.01, so it does not swing back and forth around it.
            if (carSpeedUp <= carSpeedUp2 - 0.01f)
            {
                carSpeedUp += 0.02f * Time.deltaTime;

            }
            else if (carSpeedUp >= carSpeedUp2 + 0.01f)
            {
                carSpeedUp -= 0.02f * Time.deltaTime;
            }
            else
            {
                carSpeedUp = carSpeedUp2;
            }
        }
        if (GameManager.instance.merge == true)
        {
            if (GameManager.instance.accelereometer)
            {
                AccelereometerMove();
            }
            if (GameManager.instance.moveLeft)
            {
                // Sideways steps use the forward speed per frame. The slight tilt to 185 or 175
                // degrees appears only when the clamp let x actually change.
                position.x += -1 * carSpeedUp;
                position.x = Mathf.Clamp(position.x, -maxPosition, maxPosition);
                if (position.x != transform.position.x)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 185);
                }
                transform.position = position;
            }
            if (GameManager.instance.moveRight)
            {
                position.x += 1 * carSpeedUp;
                position.x = Mathf.Clamp(position.x, -maxPosition, maxPosition);
                if (position.x != transform.position.x)
                {
                    transform.rotation = Quaternion.Euler(0, 0, 175);
                }
                transform.position = position;
            }

            position.y += 1 * carSpeedUp;
            transform.position = position;
        }
    }

    public void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "CarEnemy")
        {
            UIManager.instance.GameOverActivate();
        }
        else
        {
            GameManager.instance.SetVelocityZero();
        }
    }
    void AccelereometerMove()
    {
        float x = Input.acceleration.x;
        Debug.Log("X: " + x);
        // A tilt below -0.02 steers left and above 0.02 steers right; the band between straightens
        // the car. The opposite flag is cleared first.
        if (x < -0.02f)
        {
            GameManager.instance.moveRight = false;
            GameManager.instance.MoveLeft();
        }
        else if (x > 0.02f)
        {
            GameManager.instance.moveLeft = false;
            GameManager.instance.MoveRight();
        }
        else
        {
            GameManager.instance.SetVelocityZero();
        }
    }
    void TouchMove()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // Screen.width / 2 is integer division done before the conversion to float, so a width
            // of 1081 gives 540.
            float halfScreen = Screen.width / 2;

            if (touch.position.x < halfScreen && touch.phase == TouchPhase.Began)
            {
                GameManager.instance.MoveLeft();
            }

            if (touch.position.x > halfScreen && touch.phase == TouchPhase.Began)
            {
                GameManager.instance.MoveRight();
            }
        }
        else
        {
            GameManager.instance.SetVelocityZero();
        }
    }
    /// <summary>
    /// Makes the car pass-through and half transparent; after one second EnableBox makes it solid
    /// and fully opaque again.
    /// </summary>
    public void DezactivateBoxCollider2D()
    {
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        color.a = 0.5f;
        gameObject.GetComponent<Renderer>().material.color = color;
        StartCoroutine(EnableBox(1f));
    }
    IEnumerator EnableBox(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        color.a = 1f;
        gameObject.GetComponent<Renderer>().material.color = color;
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }

    public void BrakeFr()
    {
        carSpeedUp -= 0.1f * Time.deltaTime;
        // The second subtraction uses the deltaTime of the frame in which the coroutine resumes,
        // 0.7 s later.
        StartCoroutine(Asteapta(0.7f));
    }
    IEnumerator Asteapta(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        carSpeedUp -= 0.1f * Time.deltaTime;
    }

    public void AccelerationAc()
    {
        // Adds vitezaMax / 100000 per second, so a vitezaMax of 5 adds 0.00005 per second.
        carSpeedUp += (vitezaMax / 100000) * Time.deltaTime;
    }
    IEnumerator AsteaptaAC(float waitTime)
    {
        carSpeedUp += 0.001f * Time.deltaTime;
        yield return new WaitForSeconds(waitTime);
        carSpeedUp += 0.001f * Time.deltaTime;
    }
    public void SoundAcceleration()
    {
        carAudioNormal.Stop();
        carAudioBoost.Play();
        carAudioNormal.Stop();
        carAudioBrakePower.Stop();
    }
    public void SoundRelanti()
    {
        carAudioNormal.Stop();
        carAudioBoost.Stop();
        carAudioNormal.Play();
        carAudioBrakePower.Stop();
    }
    public void SoundBrake()
    {
        carAudioNormal.Stop();
        carAudioBoost.Stop();
        // The brake sound plays only when braking from at least 0.04 above the baseline; the
        // normal engine loop restarts in both cases.
        if (carSpeedUp >= carSpeedUp2 + 0.04f)
        {
            carAudioBrakePower.Play();
            carAudioNormal.Play();
        }
        else
        {
            carAudioBrakePower.Stop();
            carAudioNormal.Play();
        }
    }
    public void SoundBreakeUp()
    {
        carAudioNormal.volume = 0.05f;
    }
    public void SoundBreakeDown()
    {
        carAudioNormal.volume = 0.015f;
    }
    public void SoundStop()
    {
        carAudioNormal.Stop();
        carAudioBoost.Stop();
        carAudioNormal.Stop();
        carAudioBrakePower.Stop();
    }
}
