<%@ Page Language="C#" %>
<html>
<head><title>Error</title></head>
<body>
	<h1>Sorry, an error occurred.</h1>
	<p>It has been logged.</p>
</body>
</html>
