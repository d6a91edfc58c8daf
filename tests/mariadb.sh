#!/bin/bash
# 测试用的 MariaDB：在本机启动，建测试库与用户，并把 MariaDB 的 ODBC 驱动以 BatchDBLib 使用的驱动名注册（需 root）
set -e
if ! grep -q '^\[MySQL ODBC 3.51 Driver\]' /etc/odbcinst.ini 2>/dev/null; then
    printf '[MySQL ODBC 3.51 Driver]\nDescription=MariaDB Connector/ODBC under the driver name BatchDBLib uses\nDriver=libmaodbc.so\n' > /tmp/mysql-odbc.ini
    odbcinst -i -d -f /tmp/mysql-odbc.ini > /dev/null
fi
mysqladmin ping > /dev/null 2>&1 || service mariadb start > /dev/null
for i in $(seq 1 30); do mysqladmin ping > /dev/null 2>&1 && break; sleep 1; done
for host in 127.0.0.1 localhost; do
    mysql -e "CREATE DATABASE IF NOT EXISTS cpms_test; CREATE USER IF NOT EXISTS 'cpms'@'$host' IDENTIFIED BY 'cpms123'; GRANT ALL ON cpms_test.* TO 'cpms'@'$host';"
done
