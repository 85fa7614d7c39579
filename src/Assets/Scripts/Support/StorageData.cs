using System;
using UnityEngine;

/// <summary>
/// An int kept in PlayerPrefs under its key. Read on first use (or Init); with autoSave every set is written,
/// otherwise only Save writes it.
/// </summary>
public class IntStorageData {
    protected string key;
    protected int defaultValue;
    protected bool autoSave;
    protected int value;
    protected bool loaded;

    public IntStorageData(string key, int defaultValue = 0, bool autoSave = true) {
        this.key = key;
        this.defaultValue = defaultValue;
        this.autoSave = autoSave;
    }

    /// <summary>Reads the stored value again.</summary>
    public void Init() {
        value = PlayerPrefs.GetInt(key, defaultValue);
        loaded = true;
    }

    public int Value {
        get {
            if (!loaded)
                Init();
            return value;
        }
        set {
            this.value = value;
            loaded = true;
            if (autoSave)
                Save();
        }
    }

    public void Save() {
        PlayerPrefs.SetInt(key, Value);
    }
}

/// <summary>
/// A bool kept in PlayerPrefs under its key (as 0/1), written on every set.
/// </summary>
public class BoolStorageData {
    protected string key;
    protected bool defaultValue;
    protected bool value;
    protected bool loaded;

    public BoolStorageData(string key, bool defaultValue = false) {
        this.key = key;
        this.defaultValue = defaultValue;
    }

    /// <summary>Reads the stored value again.</summary>
    public void Init() {
        value = PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        loaded = true;
    }

    public bool Value {
        get {
            if (!loaded)
                Init();
            return value;
        }
        set {
            this.value = value;
            loaded = true;
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }
    }
}

/// <summary>
/// A float kept in PlayerPrefs under its key, written on every set; registered callbacks run after each set.
/// </summary>
public class FloatStorageData {
    protected string key;
    protected float defaultValue;
    protected float value;
    protected bool loaded;
    protected Action setValueCallback;

    public FloatStorageData(string key, float defaultValue = 0f) {
        this.key = key;
        this.defaultValue = defaultValue;
    }

    public float Value {
        get {
            if (!loaded) {
                value = PlayerPrefs.GetFloat(key, defaultValue);
                loaded = true;
            }
            return value;
        }
        set {
            this.value = value;
            loaded = true;
            PlayerPrefs.SetFloat(key, value);
            setValueCallback?.Invoke();
        }
    }

    public void RegisterSetValueCallback(Action callback) {
        setValueCallback += callback;
    }

    public void UnregisterSetValueCallback(Action callback) {
        setValueCallback -= callback;
    }
}
