using UnityEngine;
using System.IO;
using System.Security.Cryptography;

public class data : MonoBehaviour {

    [SerializeField]
    public class Cconfig
    {
        public int bestScore;
    }

    public static Cconfig config = new Cconfig();
    private static byte[] datakey ={ 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08};

    // 尝试再次游戏时候的限制
    public static bool continuelock = true;

	// Use this for initialization
	void Start () {
        readData();

        continuelock = true;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public static void setBestScore(int score)
    {
        config.bestScore = score;
        writeData();
    }

    private void setRemoveAds()
    {
    }









    static void readData()
    {
        string data = PlayerPrefs.GetString("profile", string.Empty);
        if (data == string.Empty)
        {
            config.bestScore = 0;
            writeData();
        }
        else
        {

            string d2 = decrypt(data);

            config = JsonUtility.FromJson<Cconfig>(d2);
            Debug.Log("read data OK");

        }

    }

    public static void writeData()
    {
        string str = JsonUtility.ToJson(config);
        string data = encrypt( str);
        // Store the encrypted profile the Unity way
        PlayerPrefs.SetString("profile", data);
    }

    static string encrypt( string oriStr)
    {
        // Create des parameter
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Key = datakey;
        des.IV = des.Key;

        // Create an encrypter
        ICryptoTransform ict = des.CreateEncryptor();

        // Something to write the result to
        MemoryStream ms = new MemoryStream();

        // The cryptostream links encrypter + write stream
        CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);

        // Write the input string to the crypto stream
        byte[] bt = System.Text.Encoding.ASCII.GetBytes(oriStr);
        cs.Write(bt, 0, bt.Length);
        cs.FlushFinalBlock();

        // The memory stream should contain encrypted data
        byte[] ct = ms.ToArray();
        return System.Convert.ToBase64String(ct);
    }

    static string decrypt( string encodeStr)
    {
        // Create DES parameter
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Key = datakey;
        des.IV = des.Key;

        // Create decrypter
        ICryptoTransform ict = des.CreateDecryptor();

        byte[] ct = System.Convert.FromBase64String(encodeStr);

        // Something for the output
        MemoryStream ms = new MemoryStream();

        // Link between decrypted bytes, and output
        CryptoStream cs = new CryptoStream(ms, ict, CryptoStreamMode.Write);

        // Write ciphertext
        cs.Write(ct, 0, ct.Length);
        cs.FlushFinalBlock();

        // Output should have our plaintext
        return System.Text.Encoding.ASCII.GetString(ms.ToArray());

    }
}
