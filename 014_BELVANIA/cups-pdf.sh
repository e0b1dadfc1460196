#!/usr/bin/env bash
# The printer of this machine for the print engine (014_BELVANIA/src/PrintEnginee): CUPS with a cups-pdf queue.
# Installs Debian's cups and printer-driver-cups-pdf (and poppler-utils/cups-ipp-utils, which the tests read
# the output and the job list with), starts cupsd when it is not running, and adds the queue (default PDF) when
# it is missing. cups-pdf writes each job as a PDF into its Out folder (/etc/cups/cups-pdf.conf, Debian's
# default ${HOME}/PDF, the home of the job's user), e.g. /root/PDF. Usage: bash 014_BELVANIA/cups-pdf.sh [queue]
set -e
QUEUE=${1:-PDF}
if ! dpkg -s cups printer-driver-cups-pdf poppler-utils cups-ipp-utils >/dev/null 2>&1; then
  apt-get install -y cups printer-driver-cups-pdf poppler-utils cups-ipp-utils
fi
if ! lpstat -r 2>/dev/null | grep -q 'is running'; then
  /usr/sbin/cupsd
  for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -q 'is running' && break; sleep 0.2; done
fi
if ! lpstat -v "$QUEUE" >/dev/null 2>&1; then
  lpadmin -p "$QUEUE" -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
fi
lpstat -v "$QUEUE"
