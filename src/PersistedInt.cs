/*
 * Keeps an integer in PlayerStorage under a name; both there and in memory it is held only in
 * XorCrypt-encrypted form, and it is decrypted on each read.
 */
using System;

public class PersistedInt
{
    private readonly string _name;
    private int _value;



    public PersistedInt(string name, int defValue = 0)
    {
        _name = name;

        // The default is encrypted too, so a missing key yields a value that decrypts to defValue.
        var encDefVal = XorCrypt.Encrypt((UInt32)defValue);
        _value = (Int32)PlayerStorage.Instance.GetInt(name, (Int32)encDefVal);
    }

    public event Action ChangeHandlers;


    public String Name
    {
        get { return _name; }
    }

    public Int32 Value
    {
        get { return (Int32) XorCrypt.Decrypt((UInt32) _value); }
        set
        {
            var newV = (Int32) XorCrypt.Encrypt((UInt32) value);

            // Encryption is one-to-one, so comparing encrypted forms detects a real change; only
            // then is storage written and saved and the handlers raised.
            if (_value != newV)
            {
                _value = newV;
                PlayerStorage.Instance.SetInt(_name, _value);
                PlayerStorage.Instance.Save();

                if (ChangeHandlers != null)
                    ChangeHandlers();
            }
        }
    }
}
