/*
 * Holds the component for the current chapter and that chapter's task texts, and forwards task and
 * enemy queries to the component; init must run before any getter.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterManager : MonoBehaviour {

    private Chapter _chapterClass;
    protected Dictionary<int, string[]> _taskDic;
    /// <summary>
    /// _chapter starts at -1 so the first init always builds a chapter component.
    /// </summary>
    private int _chapter = -1, _mission = 1;
    
    public void init(int chapter, int mission) {
        _mission = mission;
        // The chapter component and task table are replaced only when the chapter changes; a new
        // mission in the same chapter just re-inits the existing component. Only chapters 1 to 8
        // are mapped.
        if (_chapter != chapter) {
            _chapter = chapter;
            Destroy(_chapterClass);
            switch (chapter) {
                case 1: _chapterClass = gameObject.AddComponent<Chapter1>();break;
                case 2: _chapterClass = gameObject.AddComponent<Chapter2>();break;
                case 3: _chapterClass = gameObject.AddComponent<Chapter3>();break;
                case 4: _chapterClass = gameObject.AddComponent<Chapter4>();break;
                case 5: _chapterClass = gameObject.AddComponent<Chapter5>();break;
                case 6: _chapterClass = gameObject.AddComponent<Chapter6>();break;
                case 7: _chapterClass = gameObject.AddComponent<Chapter7>();break;
                case 8: _chapterClass = gameObject.AddComponent<Chapter8>();break;
            }
            _taskDic = Dictionary.tasks[chapter];
        }
        _chapterClass.init(mission);
    }

    public List<BaseTask> getTasks() {
        return _chapterClass.getTasks();
    }

    public int[] getEnemies() {
        return _chapterClass.getEnemies();
    }

    public string[] getTaskMessages() {
        return _taskDic [_mission];
    }
}
