/*
 * Runs a periodic autosave. While Save is set, Update adds frame time to timer, and every
 * timeToSave seconds it shows savearea, starts the Saver progress coroutine and asks
 * GameController and BuildSaver to save items and builds. Saver then animates fillArea on its own,
 * without tracking the real save, until load reaches needload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ASaver : MonoBehaviour
{
    public bool Save;
    public float timeToSave;
    private float timer;
    private static ASaver _instance;
    public static ASaver Instance
    {
        get
        {
            // Resolves the instance lazily: first it searches the scene, then it creates a new
            // AutoSaver GameObject carrying this component.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ASaver)) as ASaver;
                if (_instance == null)
                {
                    GameObject obj = new GameObject("AutoSaver");
                    _instance = obj.AddComponent<ASaver>();
                }
            }
            return _instance;
        }
    }
    void Start()
    {

    }
    public Image fillArea;
    public Text savetext;
    public GameObject savearea;
    /// <summary>
    /// Restarts itself after each 0.2–0.5 s wait and adds 0.2–0.6 to load each time. With needload
    /// 3, that takes 5 to 15 steps before the panel hides and load resets to 0.
    /// </summary>
    IEnumerator Saver()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.5f));
        if (load < needload)
        {
            fillArea.fillAmount = load / needload;
            load += UnityEngine.Random.Range(0.2f, 0.6f);
            StartCoroutine(Saver());
        }
        else
        {
            savearea.SetActive(false);
            load = 0;
        }
    }
    private float load;
    public float needload;
    void Update()
    {
        if (Save)
        {
            timer += Time.deltaTime;
            if (timer >= timeToSave)
            {
                StartCoroutine(Saver());
                savearea.SetActive(true);

                GameController.Instance.SaveAllItems();
                timer = 0;
                BuildSaver.Instance.SaveAllBuilds();
            }
        }
    }
}
