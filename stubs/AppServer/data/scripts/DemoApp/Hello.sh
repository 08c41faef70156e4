echo "Hello from the app server stand-in"
date
