using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

// The host's part: runs the game on the stand-in engine, one frame each 0.02 s of real time. Each
// line of standard input is a frame: the keys held by KeyCode name and Horizontal=<value>, after
// an optional count N that holds the same for N frames. After each line it prints one line.
Escenas.Iniciar(args.Length > 0 ? args[0] : "Nivel");
Action<string> construir = Engine.buildScene;
Engine.buildScene = nombre =>
{
    Console.WriteLine("Escena cargada: " + nombre);
    construir(nombre);
};
Stopwatch reloj = Stopwatch.StartNew();
long frames = 0;
string linea;
while (Escenas.Construida(Engine.scene) && !Engine.quit && (linea = Console.ReadLine()) != null)
{
    List<string> partes = new List<string>(linea.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    int veces = 1;
    if (partes.Count > 0 && int.TryParse(partes[0], out int n))
    {
        veces = n;
        partes.RemoveAt(0);
    }
    float horizontal = 0;
    List<KeyCode> teclas = new List<KeyCode>();
    foreach (string p in partes)
        if (p.StartsWith("Horizontal="))
            horizontal = float.Parse(p.Substring("Horizontal=".Length), CultureInfo.InvariantCulture);
        else
            teclas.Add(Enum.Parse<KeyCode>(p));
    for (int i = 0; i < veces && Escenas.Construida(Engine.scene) && !Engine.quit; i++)
    {
        Engine.Hold(horizontal, teclas.ToArray());
        Engine.Frame();
        long espera = ++frames * 20 - reloj.ElapsedMilliseconds;
        if (espera > 0)
            Thread.Sleep((int)espera);
    }
    if (Escenas.Construida(Engine.scene))
        Console.WriteLine(Estado());
}
if (Engine.quit)
    Console.WriteLine("Application.Quit");

static string Estado()
{
    string estado = Engine.scene + " | " + Escenas.hud.VidaNumero.text + " " + Escenas.hud.muniNumero.text
        + " | jugador " + GameObject.FindGameObjectWithTag("Player").transform.position;
    GameObject jefe = GameObject.FindGameObjectWithTag("Boss");
    if (jefe)
        estado += " | jefe vida " + jefe.GetComponentInChildren<BossLogic>().vida + " en " + jefe.transform.position;
    return estado;
}
