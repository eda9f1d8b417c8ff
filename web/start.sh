# Starts the SQL Server stand-in on the database file $1, fastcgi-mono-server4 with the site and nginx on
# 127.0.0.1:8080, and waits until the site answers. Sourced by run.sh and test.sh at the repository's root;
# stop_site stops all three.
site=WeatherStationMonitor/src
mkdir -p run
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 127.0.0.1 14330 "$1" WeatherStationMonitorDAL/schema.sql &
sql_server=$!
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/$site" /socket=tcp:127.0.0.1:9000 /printlog=False >run/fastcgi.log 2>&1 &
fastcgi=$!
nginx -p "$PWD/" -c web/nginx.conf &
nginx=$!
stop_site() { kill $sql_server $fastcgi $nginx 2>/dev/null || true; wait 2>/dev/null || true; }
for i in $(seq 150); do
    curl -s -o /dev/null http://127.0.0.1:8080/login.aspx && break
    sleep 0.2
done
