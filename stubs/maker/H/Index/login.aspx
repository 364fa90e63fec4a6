<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8">
<title>登录</title>
<style>
body { margin: 0; width: 500px; height: 400px; font-family: "微软雅黑"; background: #f5f5f5; }
#zhizhang { height: 50px; background: #197ec8; color: #fff; font-size: 18px; line-height: 50px; padding-left: 20px; }
#zhizhang2 { position: absolute; right: 15px; top: 12px; cursor: pointer; }
form { padding: 60px 100px; }
input { width: 300px; height: 32px; margin-bottom: 20px; }
#zhizhang3 { display: block; width: 300px; height: 36px; background: #197ec8; color: #fff; text-align: center; line-height: 36px; cursor: pointer; }
</style>
</head>
<body>
<div id="zhizhang">软件授权登录<span id="zhizhang2">×</span></div>
<form onsubmit="return false">
<input id="username" type="text" placeholder="用户名">
<input id="password" type="password" placeholder="密码">
<a id="zhizhang3">登 录</a>
</form>
</body>
</html>
