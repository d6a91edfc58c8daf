#!/bin/bash
# 运行全部测试（先 dotnet build Enterprise.sln）：Mono + xunit.console，Xvfb 下，最后一行 "N passed, N failed"
# 需 root：测试写注册表（/etc/mono/registry），并在本机启动测试用的 MariaDB
cd "$(dirname "$0")"
bash mariadb.sh || echo "MariaDB could not be started"
# 运行器放在测试程序旁边，使 Application.StartupPath 是测试的输出目录（BLL 的 Config、template 在那里）
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48"
cp "$runner"/* bin/Debug/
out=$(mktemp)
MONO_IOMAP=all xvfb-run -a mono bin/Debug/xunit.console.exe bin/Debug/Tests.dll -noshadow -noappdomain -parallel none "$@" 2>&1 | tee "$out"
line=$(grep -E "Total: [0-9]+" "$out" | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
rm -f "$out"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$failed" = 0 ] && [ "$errors" = 0 ]
