// Stand-in for the OBERON telemetry REST API (the server that 002's OBERONTelemetryAPIClient calls).
// Start: dotnet run --project stubs/TelemetryServer -- --urls http://127.0.0.1:5081
// Optional: --data <file> (settings and users; default TelemetryServer.json next to the program).
TelemetryServer.TelemetryServerApp.Create(args).Run();
