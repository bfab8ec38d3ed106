#!/usr/bin/env bash
# Runs both programs against the SQL Server stand-in on stubs/pubs.sql.
cd "$(dirname "$0")"
python3 stubs/sqlserver.py stubs/pubs.sql & trap "kill $!" EXIT
sleep 1
export NTLM_USER_FILE=stubs/ntlm_user
authors='author_id = 101-11-1001
author_id = 202-22-2002
author_id = 303-33-3003'
x='[0-9a-f]' g="$x$x$x$x"
failed=0
check() {  # project, the pattern of its whole output
    out=$(dotnet run --project $1)
    [[ $out == $2 ]] || { failed=$((failed + 1)); echo "$1 failed: $out"; }
}
check 001_ConsoleApplication1 "$authors"
check 002_ConsoleApplication1 "connection id = $g$g-$g-$g-$g-$g$g$g
$authors"
echo "$((2 - failed)) passed, $failed failed"
[ $failed = 0 ]
