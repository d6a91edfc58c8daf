-- 客户端数据库（cpms.mdb）建表脚本，Jet SQL，最简形式
-- Client database schema script, Jet SQL in its plainest form, statements end with a semicolon

-- 模板配置表：表格代码、表格名称、申请类型（EmSQLX）、文件类型（EmWJLX）、是否中间文件
CREATE TABLE DZSQ_KHD_MOBANPZ (
    MOBANBH COUNTER PRIMARY KEY,
    BIAOGEDM TEXT(20),
    BIAOGEMC TEXT(100),
    SHENQINGLX LONG,
    WENJIANLX LONG,
    ZHONGJIANWJ YESNO
);

-- 国家地区配置表
CREATE TABLE DZSQ_KHD_GJDQPZB (
    GUOJIADM TEXT(10) PRIMARY KEY,
    GUOJIAMC TEXT(100)
);
