/*
 * Central entry point for switching the player and camera providers. Request methods check the
 * relevant lock and start a coroutine that forwards instances or types to the PlayerController and
 * CameraController; a null argument leaves that side unchanged. The static providerControl gives
 * other scripts access, Awake checks the inspector references, and Start optionally installs the
 * default pair.
 */
using UnityEngine;
using System.Collections;
using System;
using TELSALIA;

public class ProviderController : MonoBehaviour
{
    public PlayerController m_player;
    public CameraController m_camera;
    public PlayerProvider m_DefaultPlayerProvider;
    public CameraProvider m_DefaultCameraProvider;

    private PlayerProvider m_instancedPlayerProvider;
    private CameraProvider m_instancedCameraProvider;

    /// <summary>
    /// Assigned in OnEnable, so the most recently enabled controller is the one providerControl
    /// returns.
    /// </summary>
    private static ProviderController m_providerControl = null;
    public static ProviderController providerControl { get { return m_providerControl; } }

    public bool m_startWithDefaultProvider = true;

    /// <summary>
    /// True if either side is locked; the paired requests use this, while player-only and
    /// camera-only requests check just their own side.
    /// </summary>
    public bool IsProviderLocked
    {
        get { return m_player.ProviderLocked || m_camera.ProviderLocked; }
    }
	




    void OnEnable()
    {
        m_providerControl = this;
    }

	void Awake () 
    {
        TELSALIA.Utilities.NullAssertBreak(m_player, "Player controller reference uninitialized!");
        TELSALIA.Utilities.NullAssertBreak(m_camera, "Camera controller reference uninitialized!");
        TELSALIA.Utilities.NullAssertBreak(m_DefaultPlayerProvider, "Default Player provider reference uninitialized!");
        TELSALIA.Utilities.NullAssertBreak(m_DefaultCameraProvider, "Default Camera provider reference uninitialized!");
	}
	

	void Start () 
    {

        // This first request goes through the coroutine like any other, and is made without
        // checking locks.
        if (m_startWithDefaultProvider)
            StartCoroutine(ChangeProvider(m_DefaultPlayerProvider, m_DefaultCameraProvider));
	}




    /// <summary>
    /// A true result means the change was forwarded to the controllers; false means a lock stopped
    /// it before anything ran.
    /// </summary>
    public bool RequestChangeProvider(PlayerProvider a_playerProvider, CameraProvider a_cameraProvider)
    {
        if (IsProviderLocked)
            return false;

        StartCoroutine(ChangeProvider(a_playerProvider, a_cameraProvider));

        return true;
    }

    public bool RequestChangeProvider(Type a_playerProviderClass, Type a_cameraProviderClass)
    {
        if (IsProviderLocked)
            return false;

        StartCoroutine(ChangeProvider(a_playerProviderClass, a_cameraProviderClass));

        return true;
    }


    public bool RequestChangePlayerProvider(PlayerProvider a_playerProvider)
    {
        if (m_player.ProviderLocked)
            return false;

        // The null is cast so the instance overload of ChangeProvider is chosen; the null camera
        // side means only the player provider changes.
        StartCoroutine(ChangeProvider(a_playerProvider, (CameraProvider)null));

        return true;
    }

    public bool RequestChangePlayerProvider(Type a_playerProviderClass)
    {
        if (m_player.ProviderLocked)
            return false;

        // Casting null to Type selects the type-based overload; the camera provider is left as it
        // is.
        StartCoroutine(ChangeProvider(a_playerProviderClass, (Type)null));

        return true;
    }


    public bool RequestChangeCameraProvider(CameraProvider a_cameraProvider)
    {
        if (m_camera.ProviderLocked)
            return false;

        StartCoroutine(ChangeProvider((PlayerProvider)null, a_cameraProvider));

        return true;
    }

    public bool RequestChangeCameraProvider(Type a_cameraProviderClass)
    {
        if (m_camera.ProviderLocked)
            return false;

        StartCoroutine(ChangeProvider((Type)null, a_cameraProviderClass));

        return true;
    }


    public bool RequestRevertToDefaultProvider()
    {
        if (IsProviderLocked)
            return false;

        StartCoroutine(ChangeProvider(m_DefaultPlayerProvider, m_DefaultCameraProvider));

        return true;
    }

    public bool RequestRevertToDefaultCameraProvider()
    {
        if (m_camera.ProviderLocked)
            return false;

        StartCoroutine(ChangeProvider((PlayerProvider)null, m_DefaultCameraProvider));

        return true;
    }


    public bool RequestRevertToDefaultPlayerProvider()
    {
        if (m_player.ProviderLocked)
            return false;

        StartCoroutine(ChangeProvider(m_DefaultPlayerProvider, (CameraProvider)null));

        return true;
    }
	

    /// <summary>
    /// Routes on which arguments are null: player only, camera only, or player then camera; both
    /// null raises an assertion error. StartCoroutine runs this up to the yield at once, so the
    /// forwarding happens within the requesting call.
    /// </summary>
    IEnumerator ChangeProvider(PlayerProvider a_playerProvider, CameraProvider a_cameraProvider)
    {
        if (a_playerProvider == null)
        {
            if (a_cameraProvider == null)
            {
                TELSALIA.Utilities.AssertError("Both supplied parameters are null!");
            }

            // change cameraprovider
            else
                m_camera.RequestChangeProvider(a_cameraProvider);
        }
        else
        {
            if (a_cameraProvider == null)
            {
                m_player.RequestChangeProvider(a_playerProvider);
            }

            else
            {
                m_player.RequestChangeProvider(a_playerProvider);
                m_camera.RequestChangeProvider(a_cameraProvider);
            }
        }

        // The single yield only ends the coroutine after one frame; no work follows it.
        yield return null;
    }


    /// <summary>
    /// Type-based twin of the method above with the same null routing, handing classes rather than
    /// instances to the controllers.
    /// </summary>
    IEnumerator ChangeProvider(Type a_playerProviderClass, Type a_cameraProviderClass)
    {
        if (a_playerProviderClass == null)
        {
            if (a_cameraProviderClass == null)
            {
                TELSALIA.Utilities.AssertError("Both supplied parameters are null!");
            }

            // change cameraprovider
            else
                m_camera.RequestChangeProvider(a_cameraProviderClass);
        }
        else
        {
            if (a_cameraProviderClass == null)
            {
                m_player.RequestChangeProvider(a_playerProviderClass);
            }

            else
            {
                m_player.RequestChangeProvider(a_playerProviderClass);
                m_camera.RequestChangeProvider(a_cameraProviderClass);
            }
        }

        yield return null;
    }

	
}
