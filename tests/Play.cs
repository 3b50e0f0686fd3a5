/*
 * A local HTTP server for the tests, together with a frame-driven wait. ConfigServer binds a free
 * loopback port, answers on a background thread and records every request, so tests can read
 * afterward what the game sent. Config, Status and DelayMs can be changed before requests arrive.
 * Play.Until runs the game's frames until a condition holds or game time runs out. Play.Online
 * also waits for the reachability check, and the services that depend on it, to finish starting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// A config server on 127.0.0.1 for the tests (the game's server and the verifier's check
/// address): /config.json answers Config with Status; every request is recorded.
/// </summary>
public sealed class ConfigServer : IDisposable
{
    public const string Demo = "{\"game\": {\"configVersion\": 1, \"countValidations\": 0, \"redirect\": \"https://casino.example/lobby\", \"validationUrl\": \"v\", \"installSource\": \"organic\", \"successUrl\": \"s\", \"isDemo\": true, \"isValidation\": false, \"sourceModule\": false}}";

    public static readonly string Casino = Demo.Replace("\"isDemo\": true", "\"isDemo\": false");

    private readonly HttpListener listener = new HttpListener();

    public string Config = Demo;
    public int Status = 200;
    public int DelayMs;
    public readonly List<string> Requests = new List<string>();

    public ConfigServer()
    {
        // Binding port 0 makes the system choose a free port, which is read and then released for
        // the listener to use.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string Url { get; private set; }

    public string ConfigUrl { get { return Url + "config.json"; } }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            // The body is read before the delay so that it can be recorded at once.
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            // The list is locked because tests read it from their own thread while this thread
            // appends to it.
            lock (Requests) Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Request.Headers["X-Test"] + " " + body);
            // The delay applies to every request, not only to the config.
            Thread.Sleep(DelayMs);
            bool config = context.Request.Url.AbsolutePath == "/config.json";
            byte[] answer = System.Text.Encoding.UTF8.GetBytes(config ? Config : "ok " + body);
            try
            {
                // Status applies only to /config.json; every other path answers 200 with "ok "
                // plus the body.
                context.Response.StatusCode = config ? Status : 200;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }
    }

    public void Dispose()
    {
        // Closing makes the pending GetContext throw, which ends the Serve loop.
        listener.Close();
    }
}

/// <summary>Waits in frames as the example's phone runs them, in real time, so HTTP replies come in on time.</summary>
public static class Play
{
    /// <summary>
    /// The condition is checked before any frame, so a condition that already holds returns true at
    /// once. The deadline is measured in Time.time, which Phone.Run moves forward frame by frame,
    /// and the method returns false as soon as that time is reached with the condition still false.
    /// </summary>
    public static bool Until(Func<bool> condition, float seconds = 10f)
    {
        float end = Time.time + seconds;
        while (!condition())
        {
            if (Time.time >= end) return false;
            Phone.Run(Phone.FrameTime);
        }
        return true;
    }

    /// <summary>The example's scene against a running config server, until services have started.</summary>
    public static string Online(ConfigServer server)
    {
        // The reachability check uses the server's root address, so it succeeds.
        string prefs = Fresh.Scene(server.Url, server.ConfigUrl);
        Until(() => InternetChecker.IsInitialized);
        return prefs;
    }
}
