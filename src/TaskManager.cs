/*
 * Creates itself lazily as a MonoBehaviour that survives scene loads, updates its TimeActions each
 * frame with scaled time, and drops actions once they report inactive.
 */
using UnityEngine;


public class TaskManager : MonoBehaviour
{
    private static TaskManager _instance;
    private readonly TimeActions _actions = new TimeActions();

    public static TaskManager Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("TaskManager");
                go.AddComponent<TaskManager>();
                // Unity runs Awake during AddComponent, before _instance is assigned here.
                _instance = go.GetComponent<TaskManager>();
            }
            return _instance;
        }
    }


    public void AddAction(ITimeAction action)
    {
        _actions.AddAction(action);
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Update()
    {
        _actions.Update();
    }
}
