/*
 * Keeps the game's state in a GameData component that survives scene loads, and mirrors it to a
 * binary file in the platform's persistent data folder. On Awake the component asks
 * SaveSystem.LoadGame for a stored GameDataType. If one comes back, its fields are copied in;
 * otherwise the character, card and failure tables are parsed from tab-separated Resources text
 * assets. Each public setter changes a field and then calls SaveSystem.SaveGame, which wraps the
 * component in a new GameDataType snapshot and overwrites the file. Loading goes through a binder
 * that accepts only the snapshot type, two-dimensional string arrays and strings.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public partial class GameData : MonoBehaviour
{
    public bool soundOn;
    public bool musicOn;
    public string ultimoNombreHeadmaster;
    public string[,] personajes;
    public string[,] cartas;
    public string[,] eventos;
    public string[,] fracasos;
    public string[,] highscores;

    private void Awake()
    {
        // Keeps this object alive across scene loads, so the loaded state stays in memory when
        // scenes change.
        DontDestroyOnLoad(gameObject);

        // Returns null both when no file exists and when the file cannot be deserialized, so
        // either case takes the defaults branch below.
        GameDataType _gameDataType = SaveSystem.LoadGame();

        // With no save file the switches keep their defaults (zeros and false), the tables come
        // from Resources and the three records start empty ("0" marks an empty slot).
        if (_gameDataType != null)
        {
            soundOn = _gameDataType.soundOn;
            musicOn = _gameDataType.musicOn;
            idioma = _gameDataType.idioma;
            ultimaMuerte = _gameDataType.ultimaMuerte;
            ultimosDaysAsHeadmaster = _gameDataType.ultimosDaysAsHeadmaster;
            ultimoNombreHeadmaster = _gameDataType.ultimoNombreHeadmaster;
            tengoObjeto1 = _gameDataType.tengoObjeto1;
            tengoObjeto2 = _gameDataType.tengoObjeto2;
            tengoObjeto3 = _gameDataType.tengoObjeto3;
            tengoObjeto4 = _gameDataType.tengoObjeto4;
            tengoObjeto5 = _gameDataType.tengoObjeto5;
            tengoObjeto6 = _gameDataType.tengoObjeto6;
            tengoObjeto7 = _gameDataType.tengoObjeto7;
            tengoObjeto8 = _gameDataType.tengoObjeto8;
            tutorialVisto = _gameDataType.tutorialVisto;
            // The tables are taken as stored, so their sizes come from the save file rather than
            // from the current Resources assets.
            personajes = _gameDataType.personajes;
            cartas = _gameDataType.cartas;
            eventos = _gameDataType.eventos;
            fracasos = _gameDataType.fracasos;
            highscores = _gameDataType.highscores;

            Debug.Log("Había datos guardados");
        }
        else{
            Debug.Log("NO había datos guardados");
            // The second argument is the number of columns kept per row; cartas rows are cut to 29
            // fields, and GuardarCartaVista writes to column 27 of that layout.
            personajes = LeerTabla("personajes", 9);
            cartas = LeerTabla("cartas", 29);
            fracasos = LeerTabla("fracasos", 13);
            highscores = new string[,] { { "0", "0", "0" }, { "0", "0", "0" }, { "0", "0", "0" } };
        }
    }

    // Lee una tabla de Resources: una fila por línea y los campos separados por tabuladores.
    private string[,] LeerTabla(string nombre, int campos)
    {
        // Trailing newlines are trimmed first so a final line break does not produce an empty last
        // row; for example, text "a\tb\nc\td\n" with campos 2 becomes two lines and a 2x2 table.
        string[] lineas = Resources.Load<TextAsset>(nombre).text.TrimEnd('\n').Split('\n');
        string[,] tabla = new string[lineas.Length, campos];
        for (int i = 0; i < lineas.Length; i++)
        {
            // Removing '\r' lets files with Windows line endings parse the same way. Fields beyond
            // campos are dropped, and a line with fewer than campos fields makes valores[j] throw
            // IndexOutOfRangeException.
            string[] valores = lineas[i].TrimEnd('\r').Split('\t');
            for (int j = 0; j < campos; j++)
            {
                tabla[i, j] = valores[j];
            }
        }
        return tabla;
    }

    public void GuardarPartida()
    {
        // Writes the whole current state, tables included, replacing any earlier save.
        SaveSystem.SaveGame(this);
    }

    public void NivelCompletado(string nivel, float tiempo, int estrellas)
    {
        SaveSystem.SaveGame(this);
    }

    public void ActivarSonido()
    {
        // Each of these setters saves right after changing its field, so the change is written to
        // disk within the same call.
        soundOn = true;
        SaveSystem.SaveGame(this);
    }

    public void DesactivarSonido()
    {
        soundOn = false;
        SaveSystem.SaveGame(this);
    }

    public void ActivarMusica()
    {
        musicOn = true;
        SaveSystem.SaveGame(this);
    }

    public void DesactivarMusica()
    {
        musicOn = false;
        SaveSystem.SaveGame(this);
    }

    public void GuardarIdioma(int nuevoIdioma)
    {
        Debug.Log("El idioma recibido es: " + nuevoIdioma);
        // Tutorial reads idioma as 0 when none is chosen and otherwise as a one-based index into
        // the Idiomas text arrays; for example, 2 selects entry 1.
        idioma = nuevoIdioma;
        Debug.Log("Ahora idioma vale: " + idioma);
        SaveSystem.SaveGame(this);
    }

    public void GuardarCartaVista(int carta)
    {
        // carta is a row index and must be below the table's row count; with 29 columns per row,
        // 27 is the next-to-last field. An out-of-range index throws before SaveGame runs.
        cartas[carta, 27] = "1";
        SaveSystem.SaveGame(this);
    }
}

/// <summary>
/// Serializable snapshot of the saved state, written and read with BinaryFormatter in SaveSystem.
/// GameData.Awake copies the fields back one by one, so a field added here needs matching lines in
/// both the constructor and Awake.
/// </summary>
[System.Serializable]
public class GameDataType
{
    public bool soundOn;
    public bool musicOn;
    public int idioma;
    public int ultimaMuerte;
    public int ultimosDaysAsHeadmaster;

    public string ultimoNombreHeadmaster;
    
    public int tengoObjeto1;
    public int tengoObjeto2;
    public int tengoObjeto3;
    public int tengoObjeto4;
    public int tengoObjeto5;
    public int tengoObjeto6;
    public int tengoObjeto7;
    public int tengoObjeto8;
    public int tutorialVisto;
    public string[,] personajes;
    public string[,] cartas;
    public string[,] eventos;
    public string[,] fracasos;
    public string[,] highscores;

    public GameDataType(GameData datos)
    {
        soundOn = datos.soundOn;
        musicOn = datos.musicOn;
        idioma = datos.idioma;
        ultimaMuerte = datos.ultimaMuerte;
        ultimosDaysAsHeadmaster = datos.ultimosDaysAsHeadmaster;
        ultimoNombreHeadmaster = datos.ultimoNombreHeadmaster;
        tengoObjeto1 = datos.tengoObjeto1;
        tengoObjeto2 = datos.tengoObjeto2;
        tengoObjeto3 = datos.tengoObjeto3;
        tengoObjeto4 = datos.tengoObjeto4;
        tengoObjeto5 = datos.tengoObjeto5;
        tengoObjeto6 = datos.tengoObjeto6;
        tengoObjeto7 = datos.tengoObjeto7;
        tengoObjeto8 = datos.tengoObjeto8;
        tutorialVisto = datos.tutorialVisto;
        // The arrays are assigned by reference, so the snapshot serializes the live tables without
        // copying them.
        personajes = datos.personajes;
        cartas = datos.cartas;
        eventos = datos.eventos;
        fracasos = datos.fracasos;
        highscores = datos.highscores;
    }
}

public static class SaveSystem
{
    public static void SaveGame(GameData datos)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // LoadGame builds the same path, and the two file names must match for saves to be found.
        string path = Application.persistentDataPath + "/headmas.ter";
        using FileStream stream = new FileStream(path, FileMode.Create);

        // FileMode.Create truncates an existing file before writing; the using declaration closes
        // the stream when the method returns, after Serialize.
        formatter.Serialize(stream, new GameDataType(datos));
    }

    public static GameDataType LoadGame()
    {
        string path = Application.persistentDataPath + "/headmas.ter";

        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Restricts deserialization to the three types below; any other type in the file
            // aborts loading with an exception, caught below.
            formatter.Binder = new GameDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            // A file holding another root type yields null here, which Awake treats as no save;
            // so does a file that cannot be read, such as one cut short by an interrupted save.
            GameDataType _gameDataType = null;
            // Only SerializationException is caught; other exceptions thrown while reading reach
            // the caller.
            try
            {
                _gameDataType = formatter.Deserialize(stream) as GameDataType;
            }
            catch (SerializationException e)
            {
                Debug.Log("Save file not readable in " + path + ": " + e.Message);
            }

            return _gameDataType;
        }
        else
        {
            Debug.Log("Save file not found in " + path);
            return null;
        }
    }

    private sealed class GameDataBinder : SerializationBinder
    {
        /// <summary>
        /// Matches on the full type name alone and ignores assemblyName, so a name in the stream
        /// binds to the local type whatever assembly it was recorded with.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(GameDataType).FullName)
            {
                return typeof(GameDataType);
            }
            if (typeName == typeof(string[,]).FullName)
            {
                return typeof(string[,]);
            }
            if (typeName == typeof(string).FullName)
            {
                return typeof(string);
            }
            throw new SerializationException("Tipo no permitido en la partida guardada: " + typeName);
        }
    }
}
