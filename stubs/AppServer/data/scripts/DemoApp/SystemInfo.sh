echo "System:"
uname -sr
