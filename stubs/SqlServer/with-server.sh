#!/usr/bin/env bash
# Runs the command given with the SQL Server stand-in (Program.cs) listening on 127.0.0.1:PORT
# (SALESDB_PORT, default 14330) on a fresh SalesDB, and SALESDB_CONNECTION pointing at it; then
# stops the stand-in. Exits with the command's exit code.
set -euo pipefail
root=$(cd "$(dirname "$0")/../.." && pwd)
port=${SALESDB_PORT:-14330}
dotnet build -nologo -v q "$root/stubs/SqlServer/SqlServer.csproj" >/dev/null
dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$port" "$root/InMemoryDal/SqlData/SalesDB.sql" &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null || true' EXIT
for i in $(seq 100); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  sleep 0.2
done
export SALESDB_CONNECTION="Data Source=127.0.0.1,$port;Database=SalesDB;User ID=sa;Password=any"
"$@"
