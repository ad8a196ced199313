/*
 * Save-file tests that build only the data controller. One writes data with GuardarPartida and
 * reads it back through a new GameData in the same folder; the other plants a file holding a
 * disallowed type and expects it to be rejected and logged.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartidaGuardadaTests
{
    static GameData CargarDatos(string carpeta)
    {
        Motor.Reiniciar();
        Application.persistentDataPath = carpeta;
        // The scene builder is replaced so that loading the Datos scene creates just the object
        // holding GameData.
        Motor.constructor = nombre => new GameObject("ControladorDeDatos", typeof(GameData));
        Motor.CargarEscena("Datos");
        return GameObject.Find("ControladorDeDatos").GetComponent<GameData>();
    }

    [Fact]
    public void LoQueGuardaGuardarPartidaLoLeeUnGameDataNuevo()
    {
        string carpeta = Directory.CreateTempSubdirectory().FullName;
        GameData datos = CargarDatos(carpeta);
        datos.musicOn = true;
        datos.tengoObjeto3 = 1;
        datos.cartas[12, 27] = "1";
        datos.GuardarPartida();

        GameData leidos = CargarDatos(carpeta);
        Assert.True(leidos.musicOn);
        Assert.Equal(1, leidos.tengoObjeto3);
        Assert.Equal("1", leidos.cartas[12, 27]);
    }

    [Fact]
    public void UnaPartidaConUnTipoNoPermitidoSeRechaza()
    {
        string carpeta = Directory.CreateTempSubdirectory().FullName;
        // headmas.ter is the save's file name; here it holds a serialized List<int>.
        using (FileStream fichero = File.Create(Path.Combine(carpeta, "headmas.ter")))
            new BinaryFormatter().Serialize(fichero, new System.Collections.Generic.List<int> { 1 });

        // Error output is captured to check the rejection message.
        TextWriter antes = Console.Error;
        StringWriter registro = new StringWriter();
        Console.SetError(registro);
        try
        {
            // Rejected, the file counts as no save: the game starts with fresh tables.
            Assert.Equal("0", CargarDatos(carpeta).highscores[0, 0]);
        }
        finally { Console.SetError(antes); }
        Assert.Contains("Tipo no permitido", registro.ToString());
    }
}
